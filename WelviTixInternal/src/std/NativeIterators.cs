using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
   /// <summary>
   /// A native list iterator: one word, the node it points at.
   /// </summary>
   [StructLayout(LayoutKind.Sequential, Size = 8)]
   [NativeCppClass]
   internal unsafe struct ListIterator
   {
      internal void* _Ptr;
   }

   /// <summary>
   /// A native map iterator: one word, the node it points at (the element sits 16 bytes into it).
   /// </summary>
   [StructLayout(LayoutKind.Sequential, Size = 8)]
   [NativeCppClass]
   internal unsafe struct NativeIteratorHandle
   {
      internal void* _Ptr;
   }

   /// <summary>
   /// A native extension property: two 4-byte string slots, the name at +0 and the value at +4.
   /// </summary>
   [StructLayout(LayoutKind.Explicit, Size = 8)]
   [NativeCppClass]
   internal struct NativePropertyNode
   {
   }
}
