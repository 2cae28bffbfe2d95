using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelviTix;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CDOMElement
{
    internal IntPtr _h;

    public int Id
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

    public int QuestionId
    {
        get { throw new NotImplementedException("issue 3"); }
        set { throw new NotImplementedException("issue 3"); }
    }

    public CDOMElement* Parent
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public bool IsValidationLink
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public int Position
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public Type DomType
    {
        get { throw new NotImplementedException("issue 3"); }
        set { throw new NotImplementedException("issue 3"); }
    }

    public int ExtensionId
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public int ShapeExtensionId
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public CDOMElementList* Children
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public int MediaCount
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public CMediaDOMElement** Medias
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public void unlink()
    {
        throw new NotImplementedException("issue 3");
    }

    public void linkPositionFromDom(int position, CDOMElement* child)
    {
        throw new NotImplementedException("issue 3");
    }

    public enum Type
    {
        Block,
        Section,
        Choice,
        TagCloud,
        Shape,
        Condition,
        DET_Undefined,
        DET_Survey,
        DET_Scenario,
        DET_Question,
        DET_Control,
        DET_PageTemplate
    }
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CDOMElementList
{
    internal IntPtr _h;

    public int Count
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public CDOMElement* getAt(int index)
    {
        throw new NotImplementedException("issue 3");
    }
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CMediaDOMElement
{
    internal IntPtr _h;

    public int Id
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public CDOMElement* Element
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public int MediaId
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public int MarginLeft
    {
        get { throw new NotImplementedException("issue 3"); }
        set { throw new NotImplementedException("issue 3"); }
    }

    public int MarginRight
    {
        get { throw new NotImplementedException("issue 3"); }
        set { throw new NotImplementedException("issue 3"); }
    }

    public int MarginTop
    {
        get { throw new NotImplementedException("issue 3"); }
        set { throw new NotImplementedException("issue 3"); }
    }

    public int MarginBottom
    {
        get { throw new NotImplementedException("issue 3"); }
        set { throw new NotImplementedException("issue 3"); }
    }

    public double Width
    {
        get { throw new NotImplementedException("issue 3"); }
        set { throw new NotImplementedException("issue 3"); }
    }

    public Unit WidthUnit
    {
        set { throw new NotImplementedException("issue 3"); }
    }

    public ATL.AtlString* MinHeight
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public ATL.AtlString* MaxHeight
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public ATL.AtlString* Overflow
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public ATL.AtlString* Style
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public ATL.AtlString* CustomPropertiesString
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public bool IsHorizontal
    {
        get { throw new NotImplementedException("issue 3"); }
        set { throw new NotImplementedException("issue 3"); }
    }

    public bool IsHidden
    {
        get { throw new NotImplementedException("issue 3"); }
        set { throw new NotImplementedException("issue 3"); }
    }

    public bool IsCustomProperty
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public enum Unit
    {
        Pixel,
        Percent
    }
}

public unsafe partial struct CQuestionnaire
{
    public int Count
    {
        get { throw new NotImplementedException("issue 3"); }
    }

    public CDOMElement* getAt(int index)
    {
        throw new NotImplementedException("issue 3");
    }

    public void linkFromDom(int parentId, int position, CDOMElement* element)
    {
        throw new NotImplementedException("issue 3");
    }

    public void fixIsConditional(int elementId)
    {
        throw new NotImplementedException("issue 3");
    }

    public ATL.AtlString* Error
    {
        get { throw new NotImplementedException("issue 3"); }
    }
}

internal unsafe class DOMElementModel : NativeModel
{
}

internal unsafe class MediaDOMElementModel : NativeModel
{
}

internal static unsafe partial class Module1
{
    internal static bool rough__dOMElementIsDeleted(CDOMElement* e)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__dOMElementGetOdtiId(CDOMElement* e)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CDOMElement.Type rough__dOMElementGetType(CDOMElement* e)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int dpo(CDOMElement* e)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int dpp(CDOMElement* e)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CDOMElement.Type dpu(CDOMElement* e)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void* drx(CDOMElement* e)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void dry(CDOMElement* e)
    {
        throw new NotImplementedException("issue 3");
    }
}
