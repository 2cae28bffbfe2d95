/*
 * Adds a second collection view over IntKeyMap's nodes, typed as GenericPair rather than
 * KeyValuePair, plus an insert that reports its result as a MapIterator. Its Add and insert share
 * insert_node with the base class. Its Contains and Remove scan from front_node to the _Myhead
 * sentinel, as the base versions do.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext
{
namespace impl
{
	[DefaultMember("Item")]
	internal class IntPairCollection : IntKeyMap, ICollection<GenericPair<int, CloneableTable>>, IEnumerable<GenericPair<int, CloneableTable>>
		{
		public IntPairCollection(IntPairCollection _Right)
			: base(_Right)
			{	// construct by copying _Right
			}

		public IntPairCollection()
			{	// construct empty container
			}

		#region ICollection<GenericPair<Key, Mapped>> Implementation
		int ICollection<GenericPair<int, CloneableTable>>.Count
			{
			get
				{
				return (((NodeList2)_Mylist)._Mysize);
				}
			}

		bool ICollection<GenericPair<int, CloneableTable>>.IsReadOnly
			{
			get
				{
				return (false);
				}
			}

		void ICollection<GenericPair<int, CloneableTable>>.CopyTo(GenericPair<int, CloneableTable>[] _Dest, int _First)
			{
			int _Count;
			ListNode2 _Next;

			_Next = ((NodeList2)_Mylist)._Myhead;
			// Uses the same backward fill as IntKeyMap's CopyTo, but the array receives the nodes'
			// own pair objects, so changing a copied pair's fields changes the map.
			for (_Count = ((NodeList2)_Mylist)._Mysize; 0 <= --_Count; )
				{	// assign and decrement to output index
				_Next = _Next.prev_node();
				_Dest[_Count + _First] = _Next._Value;
				}
			}

		IEnumerator<GenericPair<int, CloneableTable>> IEnumerable<GenericPair<int, CloneableTable>>.GetEnumerator()
			{
			return (new HashEnumerator<int, GenericPair<int, CloneableTable>>(front_node()));
			}

		void ICollection<GenericPair<int, CloneableTable>>.Add(GenericPair<int, CloneableTable> _Val)
			{
			GenericPair<ListNode2, bool> h = null;
			insert_node(ref h, _Val, null);
			}

		void ICollection<GenericPair<int, CloneableTable>>.Clear()
			{
			this.clear();
			}

		bool ICollection<GenericPair<int, CloneableTable>>.Contains(GenericPair<int, CloneableTable> _Val)
			{
			ListNode2 _Ptr;
			for (_Ptr = front_node(); _Ptr != ((NodeList2)_Mylist)._Myhead; _Ptr = _Ptr.next_node())
				if (_Val.Equals(_Ptr._Value))
					return (true);
			return (false);
			}

		bool ICollection<GenericPair<int, CloneableTable>>.Remove(GenericPair<int, CloneableTable> _Val)
			{
			ListNode2 _Ptr;
			// Removes only the first node that matches both key and mapped value; if nothing
			// matches, the map is unchanged and false is returned.
			for (_Ptr = front_node(); _Ptr != ((NodeList2)_Mylist)._Myhead; _Ptr = _Ptr.next_node())
				if (((object)_Val.first).Equals(_Ptr._Value.first))
					if (((object)_Val.second).Equals(_Ptr._Value.second))
						{
						erase_node(_Ptr);
						return (true);
						}
			return (false);
			}
		#endregion

		/// <summary>
		/// Wraps insert_node: the node it reports becomes the iterator, and its bool flag is passed
		/// through unchanged.
		/// </summary>
		public void insert(ref GenericPair<MapIterator, bool> _Where,
			GenericPair<int, CloneableTable> _Val)
			{
			GenericPair<ListNode2, bool> h = null;
			insert_node(ref h, _Val, null);
			MapIterator p;
			p._Mynode = h.first;
			_Where = new GenericPair<MapIterator, bool>(p, h.second);
			}
		}
}
}
