/*
 * Declares two opaque 20-byte native structs; their static methods pass raw pointers straight to
 * the matching Module1 copy and destroy functions. The caller owns the memory behind each pointer,
 * and C# never reads the bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct CListeTriee
{
    public static unsafe void CopyFrom(CListeTriee* target, CListeTriee* source)
    {
        Module1.CListeTriee__CopyFrom(target, source);
    }

    public static unsafe void Destroy(CListeTriee* list)
    {
        Module1.CListeTriee__Destroy(list);
    }
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct CListe
{
    public static unsafe void CopyFrom(CListe* target, CListe* source)
    {
        Module1.CListe__CopyFrom(target, source);
    }

    public static unsafe void Destroy(CListe* list)
    {
        Module1.CListe__Destroy(list);
    }
}
