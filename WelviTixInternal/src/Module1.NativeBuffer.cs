using System;
using System.Runtime.InteropServices;

/// <summary>
/// Copy and destroy of the 12-byte native buffer of std/Module1.cs.
/// </summary>
internal static unsafe partial class Module1
{
    internal static void NativeBuffer__CopyFrom(std.NativeBuffer* destination, std.NativeBuffer* source)
    {
        Buffer.MemoryCopy(source, destination, sizeof(std.NativeBuffer), sizeof(std.NativeBuffer));
    }

    internal static void NativeBuffer__Destroy(std.NativeBuffer* target)
    {
        NativeMemory.Clear(target, (nuint)sizeof(std.NativeBuffer));
    }
}
