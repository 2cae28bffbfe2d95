using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using WelviTix;

/// <summary>
/// A theme: a 164-byte block constructed in place (ConstructTheme on memory from @new(164)), whose
/// data lives inside the block: the record fields, then 25 AtlString slots holding the ids of the
/// property values, in the order of Module1.ThemePropertyNames, then the name and description slots
/// and the record's dates. Bytes 152 to 163 are unused.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 164)]
public unsafe struct CInternetTheme
{
    internal const int PropertyCount = 25;

    [FieldOffset(0)]
    internal int Id;

    [FieldOffset(4)]
    internal int CreatedBy;

    [FieldOffset(8)]
    internal int UpdatedBy;

    [FieldOffset(12)]
    internal int DeletedBy;

    [FieldOffset(16)]
    internal bool IsDeleted;

    [FieldOffset(20)]
    internal fixed int PropertyIds[PropertyCount];

    [FieldOffset(120)]
    internal ATL.AtlString Name;

    [FieldOffset(124)]
    internal ATL.AtlString Description;

    [FieldOffset(128)]
    internal DateTime CreatedAt;

    [FieldOffset(136)]
    internal DateTime UpdatedAt;

    [FieldOffset(144)]
    internal DateTime DeletedAt;
}

internal static unsafe partial class Module1
{
    /// <summary>
    /// The names of the 25 theme properties, in slot order. Nothing in the code base names them,
    /// so these names are the engine's own.
    /// </summary>
    internal static readonly string[] ThemePropertyNames =
    {
        "BackgroundColor",
        "BackgroundImage",
        "FontFamily",
        "FontSize",
        "FontColor",
        "TitleFontFamily",
        "TitleFontSize",
        "TitleFontColor",
        "QuestionFontFamily",
        "QuestionFontSize",
        "QuestionFontColor",
        "ResponseFontFamily",
        "ResponseFontSize",
        "ResponseFontColor",
        "HeaderBackgroundColor",
        "HeaderImage",
        "FooterBackgroundColor",
        "FooterText",
        "ButtonBackgroundColor",
        "ButtonFontColor",
        "BorderColor",
        "ErrorFontColor",
        "ProgressBarColor",
        "LinkColor",
        "CustomCss"
    };

    private static ATL.AtlString* ThemeSlot(CInternetTheme* t, int index)
    {
        return (ATL.AtlString*)t->PropertyIds + index;
    }

    internal static CInternetTheme* ConstructTheme(CInternetTheme* p)
    {
        p->Id = -1;
        p->CreatedBy = -1;
        p->UpdatedBy = -1;
        p->DeletedBy = -1;
        p->IsDeleted = false;
        p->CreatedAt = p->UpdatedAt = p->DeletedAt = default(DateTime);
        for (int index = 0; index < CInternetTheme.PropertyCount; index++)
            NewThemeString(ThemeSlot(p, index));
        NewThemeString(&p->Name);
        NewThemeString(&p->Description);
        return p;
    }

    /// <summary>
    /// The string table hands out ids through a slot of its own; the theme keeps the id in its
    /// block and drops that slot.
    /// </summary>
    private static void NewThemeString(ATL.AtlString* at)
    {
        ATL.AtlString* slot = ATL.AtlString.New("");
        at->id = slot->id;
        NativeMemory.Free(slot);
    }

    /// <summary>
    /// AtlString.Free also frees the slot it is given, so it gets a slot of its own.
    /// </summary>
    private static void FreeThemeString(ATL.AtlString* at)
    {
        ATL.AtlString* slot = (ATL.AtlString*)NativeMemory.Alloc(8);
        slot->id = at->id;
        ATL.AtlString.Free(slot);
    }

    /// <summary>
    /// Releases the theme's strings; the block itself is the caller's (delete(p, 164)).
    /// </summary>
    internal static void DestructTheme(CInternetTheme* p)
    {
        for (int index = 0; index < CInternetTheme.PropertyCount; index++)
            FreeThemeString(ThemeSlot(p, index));
        FreeThemeString(&p->Name);
        FreeThemeString(&p->Description);
    }

    /// <summary>
    /// Copies the 25 property values of src over dst; the id and audit fields stay. A null src
    /// (the default theme could not be allocated) resets every property to its default, empty.
    /// </summary>
    internal static void AssignTheme(CInternetTheme* dst, CInternetTheme* src)
    {
        for (int index = 0; index < CInternetTheme.PropertyCount; index++)
            ATL.AtlString.Set(ThemeSlot(dst, index), src == null ? "" : ATL.AtlString.Get(ThemeSlot(src, index)));
    }

    internal static int GetThemeId(CInternetTheme* t)
    {
        return t->Id;
    }

    internal static int GetThemeCreatedBy(CInternetTheme* t)
    {
        return t->CreatedBy;
    }

    internal static int GetThemeUpdatedBy(CInternetTheme* t)
    {
        return t->UpdatedBy;
    }

    internal static int GetThemeDeletedBy(CInternetTheme* t)
    {
        return t->DeletedBy;
    }

    internal static bool IsThemeDeleted(CInternetTheme* t)
    {
        return t->IsDeleted;
    }

    /// <summary>
    /// Index of the property with that name (case ignored), or -1.
    /// </summary>
    internal static int GetThemePropertyIndex(string name)
    {
        return Array.FindIndex(ThemePropertyNames, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Value of the property at index, or null for an index out of range.
    /// </summary>
    internal static string GetThemeProperty(CInternetTheme* t, int index)
    {
        return index >= 0 && index < CInternetTheme.PropertyCount ? ATL.AtlString.Get(ThemeSlot(t, index)) : null;
    }

    internal static void SetThemeProperty(CInternetTheme* t, int index, string value)
    {
        ATL.AtlString.Set(ThemeSlot(t, index), value);
    }

    /// <summary>
    /// Value of the named property, or null when the theme has no such property.
    /// </summary>
    internal static string GetThemeProperty(CInternetTheme* t, string name)
    {
        return GetThemeProperty(t, GetThemePropertyIndex(name));
    }

    /// <summary>
    /// Sets the named property; false when the theme has no such property.
    /// </summary>
    internal static bool SetThemeProperty(CInternetTheme* t, string name, string value)
    {
        int index = GetThemePropertyIndex(name);
        if (index < 0)
            return false;
        SetThemeProperty(t, index, value);
        return true;
    }

    /// <summary>
    /// The 25 properties as Property elements, in slot order.
    /// </summary>
    internal static List<XElement> ThemePropertiesXml(CInternetTheme* t)
    {
        List<XElement> properties = new List<XElement>();
        for (int index = 0; index < CInternetTheme.PropertyCount; index++)
            properties.Add(QuestionnaireModel.Property(ThemePropertyNames[index], GetThemeProperty(t, index)));
        return properties;
    }

    internal static void ReadThemeProperties(CInternetTheme* t, XElement properties)
    {
        foreach (XElement property in properties.Elements("Property"))
            SetThemeProperty(t, (string)property.Attribute("Name"), property.Value);
    }

    /// <summary>
    /// The theme as stored in the Themes row's Body.
    /// </summary>
    internal static XElement ThemeToXml(CInternetTheme* t)
    {
        return new XElement("Theme", RecordModel.Audit(t->Id, t->CreatedBy, t->CreatedAt, t->UpdatedBy, t->UpdatedAt, t->IsDeleted, t->DeletedBy, t->DeletedAt),
            new XAttribute("Name", ATL.AtlString.Get(&t->Name)),
            new XElement("Description", ATL.AtlString.Get(&t->Description)),
            ThemePropertiesXml(t));
    }

    internal static void ThemeFromXml(CInternetTheme* t, XElement theme)
    {
        RecordModel.ReadAudit(theme, ref t->Id, ref t->CreatedBy, ref t->CreatedAt, ref t->UpdatedBy, ref t->UpdatedAt, ref t->IsDeleted, ref t->DeletedBy, ref t->DeletedAt);
        ATL.AtlString.Set(&t->Name, (string)theme.Attribute("Name"));
        ATL.AtlString.Set(&t->Description, (string)theme.Element("Description"));
        ReadThemeProperties(t, theme);
    }
}
