using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelviTix;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CDOMElement
{
    internal IntPtr _h;

    private DOMElementModel M
    {
        get { return (DOMElementModel)GCHandle.FromIntPtr(_h).Target; }
    }

    public int Id
    {
        get { return M.Id; }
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

    public int QuestionId
    {
        get { return M.QuestionId; }
        set { M.QuestionId = value; }
    }

    public CDOMElement* Parent
    {
        get { return M.Parent == null ? null : (CDOMElement*)M.Parent.Block; }
    }

    public bool IsValidationLink
    {
        get { return M.IsValidationLink; }
    }

    public int Position
    {
        get { return M.Position; }
    }

    public Type DomType
    {
        get { return M.Type; }
        set { M.Type = value; }
    }

    public int ExtensionId
    {
        get { return M.ExtensionId; }
    }

    public int ShapeExtensionId
    {
        get { return M.ShapeExtensionId; }
    }

    public CDOMElementList* Children
    {
        get { return (CDOMElementList*)M.ChildrenBlock; }
    }

    public int MediaCount
    {
        get { return M.Medias.Count; }
    }

    public CMediaDOMElement** Medias
    {
        get { return M.MediaArray; }
    }

    public void unlink()
    {
        M.Unlink();
    }

    /// <summary>
    /// Called on the parent: moves child (from wherever it is linked) to position among this
    /// element's children.
    /// </summary>
    public void linkPositionFromDom(int position, CDOMElement* child)
    {
        M.Link(NativeModel.Of<DOMElementModel>(child), position);
    }

    /// <summary>
    /// The element kinds. The DET_ names come from another version of the engine and name the
    /// same kinds, in the order that the API's ElementType maps them.
    /// </summary>
    public enum Type
    {
        Block,
        Section,
        Choice,
        TagCloud,
        Shape,
        Condition,
        DET_Undefined = Block,
        DET_Survey = Section,
        DET_Scenario = TagCloud,
        DET_Question = Choice,
        DET_Control = Shape,
        DET_PageTemplate = Condition
    }
}

/// <summary>
/// The child list of an element: a second block of the element, whose handle leads to the
/// element's model.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CDOMElementList
{
    internal IntPtr _h;

    public int Count
    {
        get { return ((DOMElementModel)GCHandle.FromIntPtr(_h).Target).Children.Count; }
    }

    public CDOMElement* getAt(int index)
    {
        IReadOnlyList<DOMElementModel> children = ((DOMElementModel)GCHandle.FromIntPtr(_h).Target).Children;
        return index < 0 || index >= children.Count ? null : (CDOMElement*)children[index].Block;
    }
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CMediaDOMElement
{
    internal IntPtr _h;

    private MediaDOMElementModel M
    {
        get { return (MediaDOMElementModel)GCHandle.FromIntPtr(_h).Target; }
    }

    public int Id
    {
        get { return M.Id; }
    }

    public CDOMElement* Element
    {
        get { return M.Element == null ? null : (CDOMElement*)M.Element.Block; }
    }

    public int MediaId
    {
        get { return M.MediaId; }
    }

    public int MarginLeft
    {
        get { return M.MarginLeft; }
        set { M.MarginLeft = value; }
    }

    public int MarginRight
    {
        get { return M.MarginRight; }
        set { M.MarginRight = value; }
    }

    public int MarginTop
    {
        get { return M.MarginTop; }
        set { M.MarginTop = value; }
    }

    public int MarginBottom
    {
        get { return M.MarginBottom; }
        set { M.MarginBottom = value; }
    }

    public double Width
    {
        get { return M.Width; }
        set { M.Width = value; }
    }

    public Unit WidthUnit
    {
        get { return M.WidthUnit; }
        set { M.WidthUnit = value; }
    }

    public ATL.AtlString* MinHeight
    {
        get { return M.MinHeight; }
    }

    public ATL.AtlString* MaxHeight
    {
        get { return M.MaxHeight; }
    }

    public ATL.AtlString* Overflow
    {
        get { return M.Overflow; }
    }

    public ATL.AtlString* Style
    {
        get { return M.Style; }
    }

    public ATL.AtlString* CustomPropertiesString
    {
        get { return M.CustomProperties; }
    }

    public bool IsHorizontal
    {
        get { return M.IsHorizontal; }
        set { M.IsHorizontal = value; }
    }

    public bool IsHidden
    {
        get { return M.IsHidden; }
        set { M.IsHidden = value; }
    }

    public bool IsCustomProperty
    {
        get { return M.IsCustomProperty; }
    }

    public enum Unit
    {
        Pixel,
        Percent
    }
}

public unsafe partial struct CQuestionnaire
{
    /// <summary>
    /// The last error text of each questionnaire, by block address.
    /// </summary>
    private static readonly Dictionary<IntPtr, IntPtr> errors = new Dictionary<IntPtr, IntPtr>();

    public int Count
    {
        get { return Module1.CQuestionnaire__GetElementCount((CQuestionnaire*)Unsafe.AsPointer(ref this)); }
    }

    public CDOMElement* getAt(int index)
    {
        return Module1.CQuestionnaire__GetElement((CQuestionnaire*)Unsafe.AsPointer(ref this), index);
    }

    /// <summary>
    /// Links element under the element whose id is parentId, at position (-1: last); sets Error
    /// when no element has that id.
    /// </summary>
    public void linkFromDom(int parentId, int position, CDOMElement* element)
    {
        CQuestionnaire* q = (CQuestionnaire*)Unsafe.AsPointer(ref this);
        int count = Module1.CQuestionnaire__GetElementCount(q);
        for (int i = 0; i < count; i++)
        {
            CDOMElement* parent = Module1.CQuestionnaire__GetElement(q, i);
            if (parent->Id == parentId)
            {
                NativeModel.Of<DOMElementModel>(parent).Link(NativeModel.Of<DOMElementModel>(element), position);
                ATL.AtlString.Set(ErrorSlot(q), "");
                return;
            }
        }
        ATL.AtlString.Set(ErrorSlot(q), "No element with id " + parentId);
    }

    /// <summary>
    /// Called when an element left the merging page elementId; the pages are fixed as a whole
    /// (QuestionnaireModel.FixPages).
    /// </summary>
    public void fixIsConditional(int elementId)
    {
        NativeModel.Of<QuestionnaireModel>(Unsafe.AsPointer(ref this)).FixPages();
    }

    public ATL.AtlString* Error
    {
        get { return ErrorSlot((CQuestionnaire*)Unsafe.AsPointer(ref this)); }
    }

    internal static ATL.AtlString* ErrorSlot(CQuestionnaire* q)
    {
        lock (errors)
        {
            if (!errors.TryGetValue((IntPtr)q, out IntPtr slot))
                errors[(IntPtr)q] = slot = (IntPtr)ATL.AtlString.New("");
            return (ATL.AtlString*)slot;
        }
    }

    /// <summary>
    /// Releases the error text of a questionnaire; NTFreq calls it before freeing the block.
    /// </summary>
    internal static void FreeError(CQuestionnaire* q)
    {
        lock (errors)
        {
            if (errors.Remove((IntPtr)q, out IntPtr slot))
                ATL.AtlString.Free((ATL.AtlString*)slot);
        }
    }
}

/// <summary>
/// A node of the page tree. Every element sits in QuestionnaireModel.Elements, which owns it;
/// the tree links (Parent, Children) only borrow. An element owns its medias and its extension
/// properties, its theme properties and its captions.
/// </summary>
internal unsafe class DOMElementModel : RecordModel
{
    internal bool IsValidationLink;
    internal int QuestionId = -1, Position, ExtensionId = -1, ShapeExtensionId = -1;
    internal CDOMElement.Type Type;
    internal DOMElementModel Parent;

    /// <summary>
    /// The markup written around the element (before and after its start and end tags) and the
    /// attributes of its tag.
    /// </summary>
    internal string BeforeStart = "", AfterStart = "", BeforeEnd = "", AfterEnd = "", Classes = "", Attributes = "", Style = "";
    internal readonly Dictionary<int, IntPtr> Captions = new Dictionary<int, IntPtr>();

    /// <summary>
    /// The element's theme properties, in a theme block of its own.
    /// </summary>
    internal readonly CInternetTheme* Theme = Module1.ConstructTheme((CInternetTheme*)Module1.@new(164u));

    /// <summary>
    /// The CDOMElementList block; its handle leads to this model.
    /// </summary>
    internal readonly void* ChildrenBlock;

    /// <summary>
    /// The extension-property map that CDOMElement__GetPropertyMap returns: int count at +4, first node at +8. A node is
    /// 24 bytes: next at +0, previous at +8, then the name and value AtlString slots at +16 and
    /// +20 (the layout ExtensionPropertyCollection reads).
    /// </summary>
    internal readonly byte* PropertyMap;

    /// <summary>
    /// Medias as the native array: a null slot on either side, so index -1 and Count read null.
    /// </summary>
    internal CMediaDOMElement** MediaArray;

    private readonly List<DOMElementModel> children = new List<DOMElementModel>();
    private readonly List<MediaDOMElementModel> medias = new List<MediaDOMElementModel>();

    internal DOMElementModel()
    {
        ChildrenBlock = NativeMemory.AllocZeroed(16);
        *(IntPtr*)ChildrenBlock = GCHandle.ToIntPtr(GCHandle.Alloc(this));
        PropertyMap = (byte*)NativeMemory.AllocZeroed(16);
        RebuildMediaArray();
    }

    internal IReadOnlyList<DOMElementModel> Children
    {
        get { return children; }
    }

    internal IReadOnlyList<MediaDOMElementModel> Medias
    {
        get { return medias; }
    }

    /// <summary>
    /// Moves child to position among the children (out of range: last), and renumbers them.
    /// </summary>
    internal void Link(DOMElementModel child, int position)
    {
        child.Unlink();
        if (position < 0 || position > children.Count)
            position = children.Count;
        children.Insert(position, child);
        child.Parent = this;
        Renumber();
    }

    /// <summary>
    /// Detaches the element from its parent, which renumbers its remaining children.
    /// </summary>
    internal void Unlink()
    {
        if (Parent == null)
            return;
        Parent.children.Remove(this);
        Parent.Renumber();
        Parent = null;
    }

    private void Renumber()
    {
        for (int i = 0; i < children.Count; i++)
            children[i].Position = i;
    }

    /// <summary>
    /// Attaches a media; the element owns it from now on.
    /// </summary>
    internal void AddMedia(MediaDOMElementModel media)
    {
        media.Element = this;
        medias.Add(media);
        RebuildMediaArray();
    }

    private void RebuildMediaArray()
    {
        if (MediaArray != null)
            NativeMemory.Free(MediaArray - 1);
        MediaArray = (CMediaDOMElement**)NativeMemory.AllocZeroed((nuint)(medias.Count + 2), (nuint)sizeof(void*)) + 1;
        for (int i = 0; i < medias.Count; i++)
            MediaArray[i] = (CMediaDOMElement*)medias[i].Block;
    }

    /// <summary>
    /// The extension properties, in map order.
    /// </summary>
    internal IEnumerable<(string Name, string Value)> Properties
    {
        get
        {
            List<(string, string)> properties = new List<(string, string)>();
            for (byte* node = *(byte**)(PropertyMap + 8); node != null; node = *(byte**)node)
                properties.Add((ATL.AtlString.Get((ATL.AtlString*)(node + 16)), ATL.AtlString.Get((ATL.AtlString*)(node + 20))));
            return properties;
        }
    }

    private byte* FindProperty(string name)
    {
        for (byte* node = *(byte**)(PropertyMap + 8); node != null; node = *(byte**)node)
            if (ATL.AtlString.Get((ATL.AtlString*)(node + 16)) == name)
                return node;
        return null;
    }

    internal string GetProperty(string name)
    {
        byte* node = FindProperty(name);
        return node == null ? null : ATL.AtlString.Get((ATL.AtlString*)(node + 20));
    }

    /// <summary>
    /// Sets the value of a property, appending it when the element has none of that name.
    /// </summary>
    internal void SetProperty(string name, string value)
    {
        byte* node = FindProperty(name);
        if (node != null)
        {
            ATL.AtlString.Set((ATL.AtlString*)(node + 20), value);
            return;
        }
        node = (byte*)NativeMemory.AllocZeroed(24);
        NewText((ATL.AtlString*)(node + 16), name);
        NewText((ATL.AtlString*)(node + 20), value);
        byte** link = (byte**)(PropertyMap + 8);
        while (*link != null)
        {
            *(byte**)(node + 8) = *link;
            link = (byte**)*link;
        }
        *link = node;
        (*(int*)(PropertyMap + 4))++;
    }

    internal void RemoveProperty(string name)
    {
        byte* node = FindProperty(name);
        if (node == null)
            return;
        byte* next = *(byte**)node, prev = *(byte**)(node + 8);
        if (prev == null)
            *(byte**)(PropertyMap + 8) = next;
        else
            *(byte**)prev = next;
        if (next != null)
            *(byte**)(next + 8) = prev;
        FreeNode(node);
        (*(int*)(PropertyMap + 4))--;
    }

    internal void ClearProperties()
    {
        byte* node = *(byte**)(PropertyMap + 8);
        while (node != null)
        {
            byte* next = *(byte**)node;
            FreeNode(node);
            node = next;
        }
        *(byte**)(PropertyMap + 8) = null;
        *(int*)(PropertyMap + 4) = 0;
    }

    private static void FreeNode(byte* node)
    {
        FreeText((ATL.AtlString*)(node + 16));
        FreeText((ATL.AtlString*)(node + 20));
        NativeMemory.Free(node);
    }

    /// <summary>
    /// Fills an AtlString slot that lies inside another block.
    /// </summary>
    private static void NewText(ATL.AtlString* at, string value)
    {
        ATL.AtlString* s = ATL.AtlString.New(value);
        *at = *s;
        NativeMemory.Free(s);
    }

    private static void FreeText(ATL.AtlString* at)
    {
        ATL.AtlString* s = (ATL.AtlString*)NativeMemory.Alloc(8);
        *s = *at;
        ATL.AtlString.Free(s);
    }

    internal override void Free()
    {
        foreach (MediaDOMElementModel media in medias)
            media.Free();
        NativeMemory.Free(MediaArray - 1);
        NativeCaptions.Free(Captions);
        Module1.DestructTheme(Theme);
        Module1.delete(Theme, 164u);
        ClearProperties();
        NativeMemory.Free(PropertyMap);
        GCHandle.FromIntPtr(*(IntPtr*)ChildrenBlock).Free();
        NativeMemory.Free(ChildrenBlock);
        base.Free();
    }
}

/// <summary>
/// A media placed on an element; the element owns it (DOMElementModel.AddMedia).
/// </summary>
internal unsafe class MediaDOMElementModel : NativeModel
{
    internal int Id, MediaId = -1, MarginLeft, MarginRight, MarginTop, MarginBottom;
    internal double Width;
    internal CMediaDOMElement.Unit WidthUnit;
    internal bool IsHorizontal, IsHidden, IsCustomProperty;
    internal DOMElementModel Element;
    internal readonly ATL.AtlString* MinHeight = ATL.AtlString.New("");
    internal readonly ATL.AtlString* MaxHeight = ATL.AtlString.New("");
    internal readonly ATL.AtlString* Overflow = ATL.AtlString.New("");
    internal readonly ATL.AtlString* Style = ATL.AtlString.New("");
    internal readonly ATL.AtlString* CustomProperties = ATL.AtlString.New("");

    internal override void Free()
    {
        ATL.AtlString.Free(MinHeight);
        ATL.AtlString.Free(MaxHeight);
        ATL.AtlString.Free(Overflow);
        ATL.AtlString.Free(Style);
        ATL.AtlString.Free(CustomProperties);
        base.Free();
    }
}

internal static unsafe partial class Module1
{
    internal static bool CDOMElement__IsDeleted(CDOMElement* e)
    {
        return e->IsDeleted;
    }

    internal static int CDOMElement__GetOdtiId(CDOMElement* e)
    {
        return e->Id;
    }

    internal static CDOMElement.Type CDOMElement__GetType(CDOMElement* e)
    {
        return e->DomType;
    }

    internal static int CDOMElement__GetIdForPage(CDOMElement* e)
    {
        return e->Id;
    }

    /// <summary>
    /// The owner of the element: the question (or section) it belongs to.
    /// </summary>
    internal static int CDOMElement__GetOwnerId(CDOMElement* e)
    {
        return e->QuestionId;
    }

    internal static CDOMElement.Type CDOMElement__GetTypeForPage(CDOMElement* e)
    {
        return e->DomType;
    }

    internal static void* CDOMElement__GetPropertyMap(CDOMElement* e)
    {
        return NativeModel.Of<DOMElementModel>(e).PropertyMap;
    }

    internal static void CDOMElement__ClearProperties(CDOMElement* e)
    {
        NativeModel.Of<DOMElementModel>(e).ClearProperties();
    }
}
