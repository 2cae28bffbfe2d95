global using ATL;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The engine's native core is written in C#: each native object is a block at a fixed address
/// whose first word holds a GCHandle of the managed model that keeps its data. The wrappers keep
/// the block's address; Module1 functions find the model through it.
/// </summary>
internal abstract unsafe class NativeModel
{
    /// <summary>
    /// The address the wrappers hold. It stays valid until Free.
    /// </summary>
    internal readonly void* Block;

    protected NativeModel(int size = 16)
    {
        Block = NativeMemory.AllocZeroed((nuint)size);
        *(IntPtr*)Block = GCHandle.ToIntPtr(GCHandle.Alloc(this));
    }

    /// <summary>
    /// Gives the model behind a block, or null for a null block.
    /// </summary>
    internal static T Of<T>(void* block) where T : NativeModel
    {
        return block == null ? null : (T)GCHandle.FromIntPtr(*(IntPtr*)block).Target;
    }

    /// <summary>
    /// Releases the block, its handle and what the model owns; models that own others override
    /// it to release them too.
    /// </summary>
    internal virtual void Free()
    {
        GCHandle.FromIntPtr(*(IntPtr*)Block).Free();
        NativeMemory.Free(Block);
    }
}

namespace ATL
{
    /// <summary>
    /// A native string: a 4-byte slot holding an id into the string table, whose entry keeps the
    /// text and a NUL-terminated UTF-16 copy for the readers of char*.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct AtlString
    {
        internal int id;

        private static readonly List<string> texts = new List<string>();
        private static readonly List<IntPtr> copies = new List<IntPtr>();
        private static readonly Stack<int> freeIds = new Stack<int>();

        public unsafe char* Text
        {
            get { return Chars(id); }
        }

        public static unsafe char* GetString(AtlString* s)
        {
            return Chars(s->id);
        }

        /// <summary>
        /// Allocates a slot holding value; the caller owns it and releases it with Free.
        /// </summary>
        internal static unsafe AtlString* New(string value)
        {
            AtlString* s = (AtlString*)NativeMemory.AllocZeroed(8);
            lock (texts)
            {
                if (freeIds.Count > 0)
                    s->id = freeIds.Pop();
                else
                {
                    s->id = texts.Count;
                    texts.Add(null);
                    copies.Add(IntPtr.Zero);
                }
            }
            Set(s, value);
            return s;
        }

        internal static unsafe string Get(AtlString* s)
        {
            lock (texts)
                return texts[s->id];
        }

        internal static unsafe void Set(AtlString* s, string value)
        {
            lock (texts)
            {
                texts[s->id] = value ?? "";
                Marshal.FreeHGlobal(copies[s->id]);
                copies[s->id] = IntPtr.Zero;
            }
        }

        internal static unsafe void Free(AtlString* s)
        {
            if (s == null)
                return;
            lock (texts)
            {
                texts[s->id] = null;
                Marshal.FreeHGlobal(copies[s->id]);
                copies[s->id] = IntPtr.Zero;
                freeIds.Push(s->id);
            }
            NativeMemory.Free(s);
        }

        private static unsafe char* Chars(int id)
        {
            lock (texts)
            {
                if (copies[id] == IntPtr.Zero)
                    copies[id] = Marshal.StringToHGlobalUni(texts[id]);
                return (char*)copies[id];
            }
        }
    }
}
