using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelviTix;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct CFiltre
{
    internal IntPtr _h;
}

internal unsafe class FiltreModel : NativeModel
{
}

internal static unsafe partial class Module1
{
    internal static bool rough__filterIsDeleted(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int rough__filterGetQuestionId(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int eiv(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int ejw(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int ejy(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int ekc(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool eka(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static ATL.AtlString* eki(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int eiy(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void eiz(CFiltre* f, int questionId)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int eko(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void ekp(CFiltre* f, int position)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static ATL.AtlString* ejc(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool ekk(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void ekl(CFiltre* f, bool value)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool ejo(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void ejp(CFiltre* f, bool value)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool ejq(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void ejr(CFiltre* f, bool value)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool ejs(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void ejt(CFiltre* f, bool value)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool eke(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static void ekf(CFiltre* f, bool value)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static int eiw(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool ekm(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static bool eje(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static ATL.AtlString* ejk(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }

    internal static ATL.AtlString* ejm(CFiltre* f)
    {
        throw new NotImplementedException("issue 3");
    }
}
