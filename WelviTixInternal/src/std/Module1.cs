/*
 * Wraps native language objects and supplies the node, iterator and enumerator types for a linked
 * container of Context and IPageTemplate pairs. NativeBuffer and NativeHandle expose copy and
 * destroy operations over raw native memory. Language holds a CLanguage pointer and reads its id
 * and locale name through native helper calls. ListNode3 forms the links: each node points to a
 * head node, and container lookups, validity checks and iterator comparisons all go through that
 * head. PairIterator and ConstPairIterator move a node reference forward and back, while
 * PairEnumerator2 turns each stored pair into a KeyValuePair.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Xml.Schema;
using System.Xml.Serialization;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;
using WelviTix;

namespace std
{
   /// <summary>
   /// Sequential layout with an explicit 12-byte size lets pointers to this struct address native
   /// memory of that size, even though the struct declares no fields of its own.
   /// </summary>
   [StructLayout(LayoutKind.Sequential, Size = 12)]
   [NativeCppClass]
   internal struct NativeBuffer
   {
      /// <summary>
      /// Both pointers go straight to the native copy routine, with no null check at this level.
      /// </summary>
      [SpecialName]
      public unsafe static void CopyFrom(NativeBuffer* destination, NativeBuffer* source)
      {
         global::Module1.NativeBuffer__CopyFrom(destination, source);
      }

      /// <summary>
      /// The pointer goes straight to the native destroy routine, with no null check or repeat-call
      /// guard at this level.
      /// </summary>
      [SpecialName]
      public unsafe static void Destroy(NativeBuffer* target)
      {
         global::Module1.NativeBuffer__Destroy(target);
      }
   }
   [NativeCppClass]
   internal struct NativeHandle
   {
      /// <summary>
      /// The body is empty, so a call reads and writes neither pointer's target.
      /// </summary>
      [SpecialName]
      public unsafe static void CopyFrom(NativeHandle* destination, NativeHandle* source)
      {
      }
   }
}
namespace WelviTix
{
   internal partial class Language : ILanguage, IDisposable
   {
      /// <summary>
      /// Raw native pointer that every property below dereferences through a native helper, so it
      /// has to stay valid for as long as those properties are read.
      /// </summary>
      internal unsafe global::CLanguage* language;

      /// <summary>
      /// Recorded at construction to tell whether this wrapper owns the native object; the
      /// two-argument constructor takes it from the caller.
      /// </summary>
      internal bool hasOwnership;

      public unsafe Language(global::CLanguage* lang, [MarshalAs(UnmanagedType.U1)] bool hasOwnership)
      {
         language = lang;
         this.hasOwnership = hasOwnership;
      }

      /// <summary>
      /// Same as the two-argument form with hasOwnership set to false.
      /// </summary>
      public unsafe Language(global::CLanguage* lang)
      {
         language = lang;
         hasOwnership = false;
      }

      private void ReleaseLanguage()
      {
         FreeOwnedRecord();
      }

      /// <summary>
      /// Asks the native object for the id on every access; nothing is cached on the managed side.
      /// </summary>
      public unsafe virtual int Id
      {
         get
         {
            return global::Module1.CLanguage__GetIdForWrapper(language);
         }
      }

      /// <summary>
      /// Each access fetches the native locale string and copies its characters, up to the
      /// terminating null, into a new managed string, so the result does not depend on the native
      /// buffer afterward.
      /// </summary>
      public unsafe virtual string LocaleName
      {
         get
         {
            return new string(global::Module1.AtlString__GetString(global::Module1.CLanguage__GetLocaleName(language)));
         }
      }

      /// <summary>
      /// Both branches call FreeOwnedRecord, so the same release runs whether disposing is true or
      /// false; the flag only selects the path.
      /// </summary>
      [HandleProcessCorruptedStateExceptions]
      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
         if (disposing)
         {
            FreeOwnedRecord();
            return;
         }
         FreeOwnedRecord();
      }

      /// <summary>
      /// Runs the shared release with disposing true, then SuppressFinalize tells the runtime not
      /// to finalize this object later.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
   }
}
namespace cliext
{
   internal class ValueConverter
   {
      /// <summary>
      /// Returns _Val as it was given, with no change to its first or second member.
      /// </summary>
      public static GenericPair<Context, IPageTemplate> make_value(ref GenericPair<Context, IPageTemplate> _Val)
      {
         return _Val;
      }

      /// <summary>
      /// No-op, so taking a pair out of the container needs no cleanup step.
      /// </summary>
      public static void unmake_value(ref GenericPair<Context, IPageTemplate> value)
      {
      }
   }
}
namespace cliext.impl
{
   /// <summary>
   /// Enumerator over hash nodes that reshapes each stored GenericPair into the standard
   /// KeyValuePair shape for IEnumerator consumers.
   /// </summary>
   internal class PairEnumerator2 : HashEnumerator<Context, GenericPair<Context, IPageTemplate>>, IEnumerator<KeyValuePair<Context, IPageTemplate>>
   {
      public PairEnumerator2(INode<GenericPair<Context, IPageTemplate>> _First)
         : base(_First)
      {
      }

      private void ReleaseManaged()
      {
      }

      /// <summary>
      /// Builds a fresh KeyValuePair from first and second on each read, so changing the result
      /// does not touch the stored pair; the setter always throws, leaving Current read-only in
      /// practice.
      /// </summary>
      public virtual KeyValuePair<Context, IPageTemplate> Current
      {
         get
         {
            GenericPair<Context, IPageTemplate> genericPair = base.Current;
            return new KeyValuePair<Context, IPageTemplate>(genericPair.first, genericPair.second);
         }
         set
         {
            throw new InvalidOperationException();
         }
      }

      /// <summary>
      /// With disposing true, ReleaseManaged runs inside try so that base.Dispose(true) in finally
      /// still runs if it throws; with false only the base cleanup runs.
      /// </summary>
      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
         if (disposing)
         {
            try
            {
               ReleaseManaged();
            }
            finally
            {
               base.Dispose(true);
            }
            return;
         }
         base.Dispose(false);
      }
   }
}
namespace cliext.impl
{
   /// <summary>
   /// List node whose links go through a head node; is_head treats a node as the head exactly when
   /// _Mycont is set, and element nodes reach their container through _Head.
   /// </summary>
   internal class ListNode3 : INode<GenericPair<Context, IPageTemplate>>
   {
      /// <summary>
      /// Assigned only by the constructor; a non-null value marks this node as a head.
      /// </summary>
      public IBidirectionalContainer<GenericPair<Context, IPageTemplate>> _Mycont;

      public ListNode3 _Head;

      public ListNode3 _Next;

      public ListNode3 _Prev;

      /// <summary>
      /// The stored pair, reachable through _Value, which refuses head nodes and nodes with no
      /// head.
      /// </summary>
      public GenericPair<Context, IPageTemplate> _Myval;

      public ListNode3(IBidirectionalContainer<GenericPair<Context, IPageTemplate>> _Owner)
      {
         _Mycont = _Owner;
      }

      /// <summary>
      /// Reads the head's _Mycont rather than its own, so element nodes also report the container;
      /// returns null when the node has no head.
      /// </summary>
      public IBidirectionalContainer<GenericPair<Context, IPageTemplate>> container()
      {
         ListNode3 head = _Head;
         if (head == null)
         {
            return null;
         }
         return head._Mycont;
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public bool is_head()
      {
         return (byte)((_Mycont != null) ? 1 : 0) != 0;
      }

      /// <summary>
      /// Throws on the head itself and on a node with no head, so stepping forward from the end
      /// position fails. Example: with head H and element A, A returns A._Next, while H.next_node()
      /// throws.
      /// </summary>
      public ListNode3 next_node()
      {
         ListNode3 head = _Head;
         if (this != head && head != null)
         {
            return _Next;
         }
         throw new InvalidOperationException();
      }

      /// <summary>
      /// Throws when the previous node is the head, so if A._Prev is the head, stepping back from A
      /// fails; from the head itself _Prev is returned as long as it is not the head.
      /// </summary>
      public ListNode3 prev_node()
      {
         ListNode3 head = _Head;
         ListNode3 prev = _Prev;
         if (head != prev && head != null)
         {
            return prev;
         }
         throw new InvalidOperationException();
      }

      /// <summary>
      /// Returns a reference into the node so callers edit the stored pair in place; head and
      /// unlinked nodes throw instead.
      /// </summary>
      public virtual ref GenericPair<Context, IPageTemplate> _Value
      {
         get
         {
            ListNode3 head = _Head;
            if (this != head && head != null)
            {
               return ref _Myval;
            }
            throw new InvalidOperationException();
         }
      }

      IBidirectionalContainer<GenericPair<Context, IPageTemplate>> INode<GenericPair<Context, IPageTemplate>>.container()
      {
         return container();
      }

      /// <summary>
      /// Repeats the is_head test inline instead of calling it; the result is the same.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      bool INode<GenericPair<Context, IPageTemplate>>.is_head()
      {
         return (byte)((_Mycont != null) ? 1 : 0) != 0;
      }

      INode<GenericPair<Context, IPageTemplate>> INode<GenericPair<Context, IPageTemplate>>.next_node()
      {
         return next_node();
      }

      INode<GenericPair<Context, IPageTemplate>> INode<GenericPair<Context, IPageTemplate>>.prev_node()
      {
         return prev_node();
      }
   }
}
namespace cliext
{
   /// <summary>
   /// Value-type iterator holding one node reference; copying the struct copies only the reference,
   /// so moving one copy leaves the others where they were.
   /// </summary>
   internal struct PairIterator : IBidirectionalIterator<GenericPair<Context, IPageTemplate>>
   {
      internal cliext.impl.ListNode3 _Mynode;

      /// <summary>
      /// The cast throws InvalidCastException when the other iterator's node is not a ListNode3.
      /// </summary>
      public PairIterator(ContainerBidirectionalIterator<GenericPair<Context, IPageTemplate>> _Right)
      {
         _Mynode = (cliext.impl.ListNode3)_Right.get_node();
      }

      public PairIterator(cliext.impl.ListNode3 _Node)
      {
         _Mynode = _Node;
      }

      /// <summary>
      /// Writes into h a generic iterator over the same node, leaving this iterator unchanged.
      /// </summary>
      [SpecialName]
      public void op_Implicit(ref ContainerBidirectionalIterator<GenericPair<Context, IPageTemplate>> h)
      {
         h = new ContainerBidirectionalIterator<GenericPair<Context, IPageTemplate>>(_Mynode);
      }

      /// <summary>
      /// Always zero; equal_to on the interface form requires the other side's bias to be zero for
      /// a match.
      /// </summary>
      public int get_bias()
      {
         return 0;
      }

      public object get_node()
      {
         return _Mynode;
      }

      /// <summary>
      /// True only when the node exists and its head carries a container.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public bool valid()
      {
         return (byte)((container() != null) ? 1 : 0) != 0;
      }

      public object container()
      {
         cliext.impl.ListNode3 mynode = _Mynode;
         if (mynode == null)
         {
            return null;
         }
         return mynode.container();
      }

      public void next()
      {
         _Mynode = _Mynode.next_node();
      }

      /// <summary>
      /// Iterators with no container, or from different containers, throw ArgumentException rather
      /// than comparing unequal; with the same container, node identity decides.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public bool equal_to(ref PairIterator _Right)
      {
         if (container() != null && container() == _Right.container())
         {
            return (byte)((_Mynode == _Right._Mynode) ? 1 : 0) != 0;
         }
         throw new ArgumentException();
      }

      /// <summary>
      /// Beyond the container check, a match needs the other iterator's bias to be zero and its
      /// node to be this same object.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public bool equal_to(IInputIterator<GenericPair<Context, IPageTemplate>> _Right)
      {
         if (container() != null && container() == _Right.container())
         {
            byte b;
            if (0 == _Right.get_bias() && _Mynode == _Right.get_node())
            {
               b = 1;
            }
            else
            {
               b = 0;
            }
            return b != 0;
         }
         throw new ArgumentException();
      }

      public ref GenericPair<Context, IPageTemplate> get_cref()
      {
         return ref _Mynode._Value;
      }

      public ref GenericPair<Context, IPageTemplate> get_ref()
      {
         return ref _Mynode._Value;
      }

      public void prev()
      {
         _Mynode = _Mynode.prev_node();
      }

      [SpecialName]
      public static ref GenericPair<Context, IPageTemplate> op_MemberSelection(ref PairIterator _Left)
      {
         return ref _Left._Mynode._Value;
      }

      /// <summary>
      /// Moves the iterator passed by ref and returns a copy of its new state, like prefix ++; at
      /// the head, next_node throws.
      /// </summary>
      [SpecialName]
      public static PairIterator op_Increment(ref PairIterator _Left)
      {
         _Left._Mynode = _Left._Mynode.next_node();
         return _Left;
      }

      [SpecialName]
      [return: MarshalAs(UnmanagedType.U1)]
      public bool op_Equality(ref PairIterator _Right)
      {
         return equal_to(ref _Right);
      }

      [SpecialName]
      [return: MarshalAs(UnmanagedType.U1)]
      public bool op_Inequality(ref PairIterator _Right)
      {
         // Inverts equal_to, so iterators from mismatched containers still throw here rather than
         // comparing unequal.
         return (byte)(!equal_to(ref _Right) ? 1 : 0) != 0;
      }

      [SpecialName]
      public static PairIterator op_Decrement(ref PairIterator _Left)
      {
         _Left._Mynode = _Left._Mynode.prev_node();
         return _Left;
      }

      int IBaseIterator<GenericPair<Context, IPageTemplate>>.get_bias()
      {
         return 0;
      }

      object IBaseIterator<GenericPair<Context, IPageTemplate>>.get_node()
      {
         return _Mynode;
      }

      [return: MarshalAs(UnmanagedType.U1)]
      bool IBaseIterator<GenericPair<Context, IPageTemplate>>.valid()
      {
         return (byte)((container() != null) ? 1 : 0) != 0;
      }

      object IBaseIterator<GenericPair<Context, IPageTemplate>>.container()
      {
         return container();
      }

      void IBaseIterator<GenericPair<Context, IPageTemplate>>.next()
      {
         _Mynode = _Mynode.next_node();
      }

      [return: MarshalAs(UnmanagedType.U1)]
      bool IInputIterator<GenericPair<Context, IPageTemplate>>.equal_to(IInputIterator<GenericPair<Context, IPageTemplate>> _Right)
      {
         return equal_to(_Right);
      }

      ref GenericPair<Context, IPageTemplate> IInputIterator<GenericPair<Context, IPageTemplate>>.get_cref()
      {
         return ref _Mynode._Value;
      }

      ref GenericPair<Context, IPageTemplate> IOutputIterator<GenericPair<Context, IPageTemplate>>.get_ref()
      {
         return ref _Mynode._Value;
      }

      void IBidirectionalIterator<GenericPair<Context, IPageTemplate>>.prev()
      {
         _Mynode = _Mynode.prev_node();
      }
   }
}
namespace cliext
{
   /// <summary>
   /// Same navigation and comparison as PairIterator, but writing through the output-iterator
   /// interface throws.
   /// </summary>
   internal struct ConstPairIterator : IBidirectionalIterator<GenericPair<Context, IPageTemplate>>
   {
      internal cliext.impl.ListNode3 _Mynode;

      public ConstPairIterator(cliext.impl.ListNode3 _Node)
      {
         _Mynode = _Node;
      }

      public int get_bias()
      {
         return 0;
      }

      public object get_node()
      {
         return _Mynode;
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public bool valid()
      {
         return (byte)((container() != null) ? 1 : 0) != 0;
      }

      public object container()
      {
         cliext.impl.ListNode3 mynode = _Mynode;
         if (mynode == null)
         {
            return null;
         }
         return mynode.container();
      }

      public void next()
      {
         _Mynode = _Mynode.next_node();
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public bool equal_to(IInputIterator<GenericPair<Context, IPageTemplate>> _Right)
      {
         if (container() != null && container() == _Right.container())
         {
            byte b;
            if (0 == _Right.get_bias() && _Mynode == _Right.get_node())
            {
               b = 1;
            }
            else
            {
               b = 0;
            }
            return b != 0;
         }
         throw new ArgumentException();
      }

      public ref GenericPair<Context, IPageTemplate> get_cref()
      {
         return ref _Mynode._Value;
      }

      public void prev()
      {
         _Mynode = _Mynode.prev_node();
      }

      int IBaseIterator<GenericPair<Context, IPageTemplate>>.get_bias()
      {
         return 0;
      }

      object IBaseIterator<GenericPair<Context, IPageTemplate>>.get_node()
      {
         return _Mynode;
      }

      [return: MarshalAs(UnmanagedType.U1)]
      bool IBaseIterator<GenericPair<Context, IPageTemplate>>.valid()
      {
         return (byte)((container() != null) ? 1 : 0) != 0;
      }

      object IBaseIterator<GenericPair<Context, IPageTemplate>>.container()
      {
         return container();
      }

      void IBaseIterator<GenericPair<Context, IPageTemplate>>.next()
      {
         _Mynode = _Mynode.next_node();
      }

      [return: MarshalAs(UnmanagedType.U1)]
      bool IInputIterator<GenericPair<Context, IPageTemplate>>.equal_to(IInputIterator<GenericPair<Context, IPageTemplate>> _Right)
      {
         return equal_to(_Right);
      }

      ref GenericPair<Context, IPageTemplate> IInputIterator<GenericPair<Context, IPageTemplate>>.get_cref()
      {
         return ref _Mynode._Value;
      }

      /// <summary>
      /// Always throws, so code that writes through IOutputIterator cannot use this iterator.
      /// </summary>
      ref GenericPair<Context, IPageTemplate> IOutputIterator<GenericPair<Context, IPageTemplate>>.get_ref()
      {
         throw new InvalidOperationException();
      }

      void IBidirectionalIterator<GenericPair<Context, IPageTemplate>>.prev()
      {
         _Mynode = _Mynode.prev_node();
      }
   }
}
namespace cliext
{
   internal struct RuntimeFlags
   {
      /// <summary>
      /// Static flag initialized to true and shared by every reader of RuntimeFlags.value.
      /// </summary>
      public static bool value = true;
   }
}
