using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelviTix;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 164)]
public unsafe struct CInternetTheme
{
    internal IntPtr _h;
}

internal unsafe class ThemeModel : NativeModel
{
}

internal static unsafe partial class Module1
{
    internal static CInternetTheme* ConstructTheme(CInternetTheme* p)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void DestructTheme(CInternetTheme* p)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void AssignTheme(CInternetTheme* dst, CInternetTheme* src)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int GetThemeId(CInternetTheme* t)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int GetThemeCreatedBy(CInternetTheme* t)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int GetThemeUpdatedBy(CInternetTheme* t)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int GetThemeDeletedBy(CInternetTheme* t)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool IsThemeDeleted(CInternetTheme* t)
    {
        throw new NotImplementedException("issue 3");
    }
}
