using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelviTix;

/// <summary>
/// A theme: a 164-byte block constructed in place (ConstructTheme on memory from @new(164)), whose
/// data lives inside the block: the record fields, then 25 AtlString slots holding the ids of the
/// property values, in the order of Module1.ThemePropertyNames. Bytes 120 to 163 are unused.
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
        for (int index = 0; index < CInternetTheme.PropertyCount; index++)
        {
            // The string table hands out ids through a slot of its own; the theme keeps the id in
            // its block and drops that slot.
            ATL.AtlString* slot = ATL.AtlString.New("");
            ThemeSlot(p, index)->id = slot->id;
            NativeMemory.Free(slot);
        }
        return p;
    }

    /// <summary>
    /// Releases the 25 property strings; the block itself is the caller's (delete(p, 164)).
    /// </summary>
    internal static void DestructTheme(CInternetTheme* p)
    {
        for (int index = 0; index < CInternetTheme.PropertyCount; index++)
        {
            // AtlString.Free also frees the slot it is given, so it gets a slot of its own.
            ATL.AtlString* slot = (ATL.AtlString*)NativeMemory.Alloc(8);
            slot->id = ThemeSlot(p, index)->id;
            ATL.AtlString.Free(slot);
        }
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
}
