using System;
using System.Runtime.InteropServices;

/// <summary>
/// The allocator and the string readers of the native core.
/// </summary>
internal static unsafe partial class Module1
{
    /// <summary>
    /// operator new: a zeroed block. Iterator cells are asked for with 32-bit sizes, so a block is
    /// never smaller than a pointer.
    /// </summary>
    internal static void* @new(uint size)
    {
        return NativeMemory.AllocZeroed(Math.Max(size, 8u));
    }

    /// <summary>
    /// Sized operator delete; the size is a 32-bit figure and is not needed to free.
    /// </summary>
    internal static void delete(void* p, uint size)
    {
        if (p != null)
            NativeMemory.Free(p);
    }

    internal static byte* AllocData(uint size)
    {
        return (byte*)@new(size);
    }

    internal static char* AtlString__GetString(ATL.AtlString* s)
    {
        return ATL.AtlString.GetString(s);
    }

    internal static char* StdString(ATL.AtlString* s)
    {
        return ATL.AtlString.GetString(s);
    }

    internal static char* XString__GetXLPChar(ATL.AtlString* s)
    {
        return ATL.AtlString.GetString(s);
    }
}
