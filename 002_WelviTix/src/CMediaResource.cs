using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelviTix;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CMediaResource
{
    internal IntPtr _h;

    public int Id
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public int MediaId
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public int CreatedBy
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public int UpdatedBy
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public int DeletedBy
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public bool IsDeleted
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public ATL.AtlString* Name
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public ATL.AtlString* Config
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public int DataLength
    {
        get { throw new NotImplementedException("issue 3"); }
        set { throw new NotImplementedException("issue 3"); }
    }

    public byte* DataArray
    {
        get { throw new NotImplementedException("issue 3"); }
        set { throw new NotImplementedException("issue 3"); }
    }
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CMedia
{
    internal IntPtr _h;
}

internal unsafe class MediaResourceModel : NativeModel
{
}

internal unsafe class MediaModel : NativeModel
{
}

internal static unsafe partial class Module1
{
    internal static bool rough__resourceIsDeleted(CMediaResource* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__resourceGetLanguageId(CMediaResource* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static Module.Library.BaseTypeMedia_ rough__resourceGetBaseType(CMediaResource* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__mediaResourceGetId(CMediaResource* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__resourceGetId(CMediaResource* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int getId(CMediaResource* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int getCreatedBy(CMediaResource* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int getUpdatedBy(CMediaResource* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int getDeletedBy(CMediaResource* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool isDeleted(CMediaResource* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void setDeleted(CMediaResource* r, bool deleted)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool isTranslated(CMediaResource* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int getLanguageId(CMediaResource* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static ATL.AtlString* getName(CMediaResource* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static short getType(CMediaResource* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void setType(CMediaResource* r, short type)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static ATL.AtlString* getFilePath(CMediaResource* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void setFilePath(CMediaResource* r, string path)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static byte* getData(CMediaResource* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void setData(CMediaResource* r, byte* data)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int getDataLength(CMediaResource* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void setDataLength(CMediaResource* r, int length)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool rough__oDElementIsDeleted(CMedia* m)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__oDElementGetOdtiId(CMedia* m)
    {
        throw new NotImplementedException("issue 3");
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
        internal static void* AllocInternal(int length)
        {
            throw new NotImplementedException("issue 3");
        }
    }
}
