using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelviTix;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CMediaResource
{
    internal IntPtr _h;

    private MediaResourceModel M
    {
        get { return (MediaResourceModel)GCHandle.FromIntPtr(_h).Target; }
    }

    public int Id
    {
        get { return M.Id; }
    }

    public int MediaId
    {
        get { return M.MediaId; }
    }

    public int CreatedBy
    {
        get { return M.CreatedBy; }
    }

    public int UpdatedBy
    {
        get { return M.UpdatedBy; }
    }

    public int DeletedBy
    {
        get { return M.DeletedBy; }
    }

    public bool IsDeleted
    {
        get { return M.IsDeleted; }
    }

    public ATL.AtlString* Name
    {
        get { return M.Name; }
    }

    public ATL.AtlString* Config
    {
        get { return M.Config; }
    }

    public int DataLength
    {
        get { return M.DataLength; }
        set { M.DataLength = value; }
    }

    public byte* DataArray
    {
        get { return M.Data; }
        set { M.SetData(value); }
    }
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CMedia
{
    internal IntPtr _h;
}

/// <summary>
/// A resource file, control or page template of the questionnaire (QuestionnaireModel.Media).
/// Translated files share the Id of their resource and differ by LanguageId.
/// </summary>
internal unsafe partial class MediaResourceModel : RecordModel
{
    internal int MediaId = -1, LanguageId = -1;
    internal bool IsTranslated, IsSystem, IsExternal;
    internal Module.Library.BaseTypeMedia_ BaseType;
    internal short ResourceType;
    internal readonly ATL.AtlString* Name = ATL.AtlString.New("");

    /// <summary>
    /// Where the file was extracted on disk; the resources path itself when it was not (yet).
    /// </summary>
    internal readonly ATL.AtlString* FilePath = ATL.AtlString.New("");
    internal readonly ATL.AtlString* Config = ATL.AtlString.New("");

    /// <summary>
    /// A file's location: its path in the survey's resources folder, or the address of an
    /// external file.
    /// </summary>
    internal string FileLocation = "";

    /// <summary>
    /// The scenarios a resource belongs to (kept on its default file).
    /// </summary>
    internal readonly List<int> Scenarios = new List<int>();

    /// <summary>
    /// The survey whose document holds it; null for a page template or control stored on its own.
    /// </summary>
    internal QuestionnaireModel Owner;

    /// <summary>
    /// The data buffer, owned by the resource (from AllocData or Windows.Ptr.AllocInternal).
    /// </summary>
    internal byte* Data;
    internal int DataLength;

    /// <summary>
    /// Takes ownership of data and frees the previous buffer.
    /// </summary>
    internal void SetData(byte* data)
    {
        if (Data != data)
            NativeMemory.Free(Data);
        Data = data;
    }

    internal override void Free()
    {
        ATL.AtlString.Free(Name);
        ATL.AtlString.Free(FilePath);
        ATL.AtlString.Free(Config);
        NativeMemory.Free(Data);
        base.Free();
    }
}

/// <summary>
/// An "OES" media object of the questionnaire (QuestionnaireModel.OES).
/// </summary>
internal unsafe partial class MediaModel : RecordModel
{
    internal bool IsSystem;
    internal readonly ATL.AtlString* Name = ATL.AtlString.New("");
    internal readonly ATL.AtlString* Query = ATL.AtlString.New("");
    internal readonly ATL.AtlString* CustomProperties = ATL.AtlString.New("");

    internal override void Free()
    {
        ATL.AtlString.Free(Name);
        ATL.AtlString.Free(Query);
        ATL.AtlString.Free(CustomProperties);
        base.Free();
    }
}

internal static unsafe partial class Module1
{
    private static MediaResourceModel ResourceOf(CMediaResource* r)
    {
        return NativeModel.Of<MediaResourceModel>(r);
    }

    internal static bool CMediaResource__IsDeleted(CMediaResource* r)
    {
        return ResourceOf(r).IsDeleted;
    }

    internal static int CMediaResource__GetLanguageId(CMediaResource* r)
    {
        return ResourceOf(r).LanguageId;
    }

    internal static Module.Library.BaseTypeMedia_ CMediaResource__GetBaseType(CMediaResource* r)
    {
        return ResourceOf(r).BaseType;
    }

    internal static int CMediaResource__GetIdForResources(CMediaResource* r)
    {
        return ResourceOf(r).Id;
    }

    internal static int CMediaResource__GetIdForControls(CMediaResource* r)
    {
        return ResourceOf(r).Id;
    }

    internal static int getId(CMediaResource* r)
    {
        return ResourceOf(r).Id;
    }

    internal static int getCreatedBy(CMediaResource* r)
    {
        return ResourceOf(r).CreatedBy;
    }

    internal static int getUpdatedBy(CMediaResource* r)
    {
        return ResourceOf(r).UpdatedBy;
    }

    internal static int getDeletedBy(CMediaResource* r)
    {
        return ResourceOf(r).DeletedBy;
    }

    internal static bool isDeleted(CMediaResource* r)
    {
        return ResourceOf(r).IsDeleted;
    }

    internal static void setDeleted(CMediaResource* r, bool deleted)
    {
        ResourceOf(r).IsDeleted = deleted;
    }

    internal static bool isTranslated(CMediaResource* r)
    {
        return ResourceOf(r).IsTranslated;
    }

    internal static int getLanguageId(CMediaResource* r)
    {
        return ResourceOf(r).LanguageId;
    }

    internal static ATL.AtlString* getName(CMediaResource* r)
    {
        return ResourceOf(r).Name;
    }

    internal static short getType(CMediaResource* r)
    {
        return ResourceOf(r).ResourceType;
    }

    internal static void setType(CMediaResource* r, short type)
    {
        ResourceOf(r).ResourceType = type;
    }

    internal static ATL.AtlString* getFilePath(CMediaResource* r)
    {
        return ResourceOf(r).FilePath;
    }

    internal static void setFilePath(CMediaResource* r, string path)
    {
        ATL.AtlString.Set(ResourceOf(r).FilePath, path);
    }

    internal static byte* getData(CMediaResource* r)
    {
        return ResourceOf(r).Data;
    }

    internal static void setData(CMediaResource* r, byte* data)
    {
        ResourceOf(r).SetData(data);
    }

    internal static int getDataLength(CMediaResource* r)
    {
        return ResourceOf(r).DataLength;
    }

    internal static void setDataLength(CMediaResource* r, int length)
    {
        ResourceOf(r).DataLength = length;
    }

    internal static bool CMedia__IsDeleted(CMedia* m)
    {
        return NativeModel.Of<MediaModel>(m).IsDeleted;
    }

    internal static int CMedia__GetOdtiId(CMedia* m)
    {
        return NativeModel.Of<MediaModel>(m).Id;
    }
}

namespace Module.Library
{
    public enum BaseTypeMedia_
    {
        BT_Resource,
        BT_Control,
        BT_PageTemplate
    }
}

namespace Windows
{
    internal static unsafe class Ptr
    {
        /// <summary>
        /// A data buffer for CMediaResource.DataArray; the same allocator as Module1.AllocData.
        /// </summary>
        internal static void* AllocInternal(int length)
        {
            return Module1.AllocData((uint)length);
        }
    }
}
