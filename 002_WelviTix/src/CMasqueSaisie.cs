using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelviTix;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CMasqueSaisie
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CMasqueSaisieErrorStoring
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CReponse
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CMasqueAjaxImpact
{
    internal IntPtr _h;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CObArray
{
    internal IntPtr _h;
}

internal unsafe class MasqueSaisieModel : NativeModel
{
}

internal static unsafe partial class Module1
{
    internal static int dpm(CMasqueSaisie* m)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int dtb(CMasqueSaisie* m)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CReponse* dsj(CMasqueSaisie* m, int position)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static CReponse* dsi(CMasqueSaisie* m, int position)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int dsd(CReponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool dsh(CReponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int dse(CReponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool dsg(CReponse* r)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool dsk(CMasqueSaisie* m)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void dtf(CMasqueSaisie* m, int a, int b, bool c)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static ATL.AtlString* dsq(CMasqueSaisie* m)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static ATL.AtlString* dss(CMasqueSaisie* m)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static ATL.AtlString* dsu(CMasqueSaisie* m)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void dsy(CMasqueSaisie* m, CDOMElement* page, CMasqueAjaxImpact* ajax, CObArray* errors)
    {
        throw new NotImplementedException("issue 3");
    }
}
