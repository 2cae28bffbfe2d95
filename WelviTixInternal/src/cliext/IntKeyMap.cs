/*
 * Stores int keys mapped to CloneableTable values in a node list held by ContainerBase, and
 * exposes that list through IDictionary and ICollection of KeyValuePair. The indexer and both Add
 * overloads go through insert_node and read back the node it reports. Key lookups use
 * lower_bound_node, count and erase. The value-aware Contains and Remove scan from front_node up
 * to the _Myhead sentinel. Count, CopyTo, Keys and Values all read the same _Mylist, cast to
 * NodeList2.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext
{
namespace impl
{
	internal class IntKeyMap : ContainerBase, IDictionary<int, CloneableTable>
		{	// {Key, Mapped} values, Key unique
		public IntKeyMap(IntKeyMap _Right)
			: base(_Right)
			{	// construct by copying _Right
			}

		public IntKeyMap()
			{	// construct empty container
			}

		/// <summary>
		/// Both accessors pass insert_node a pair that carries only the key, so a read takes the
		/// same path as a write; the getter returns the mapped value of the node that insert_node
		/// reports.
		/// </summary>
		public virtual CloneableTable this[int _Key]
			{
			get
				{
				GenericPair<ListNode2, bool> _Where = null;
				insert_node(ref _Where, new GenericPair<int, CloneableTable>(_Key), null);
				return (_Where.first._Value.second);
				}
			set
				{
				GenericPair<ListNode2, bool> _Where = null;
				insert_node(ref _Where, new GenericPair<int, CloneableTable>(_Key), null);
				_Where.first._Value.second = value;
				}
			}

		#region System.Collections.Generic implementation
		int ICollection<KeyValuePair<int, CloneableTable>>.Count
			{
			get
				{
				return (((NodeList2)_Mylist)._Mysize);
				}
			}

		bool ICollection<KeyValuePair<int, CloneableTable>>.IsReadOnly
			{
			get
				{
				return (false);
				}
			}

		void ICollection<KeyValuePair<int, CloneableTable>>.CopyTo(KeyValuePair<int, CloneableTable>[] _Dest, int _First)
			{
			int _Count;
			ListNode2 _Next;

			_Next = ((NodeList2)_Mylist)._Myhead;
			// Walks backward from the head sentinel and fills the output from its end, which keeps
			// forward order: with _Mysize 3 and _First 2, the last node goes to index 4, then 3,
			// then 2.
			for (_Count = ((NodeList2)_Mylist)._Mysize; 0 <= --_Count; )
				{
				_Next = _Next.prev_node();
				_Dest[_Count + _First] = new KeyValuePair<int, CloneableTable>(_Next._Value.first, _Next._Value.second);
				}
			}

		IEnumerator<KeyValuePair<int, CloneableTable>> IEnumerable<KeyValuePair<int, CloneableTable>>.GetEnumerator()
			{
			return (new KeyValueEnumerator2(front_node()));
			}

		void IDictionary<int, CloneableTable>.Add(int _Keyval, CloneableTable _Mappedval)
			{
			GenericPair<ListNode2, bool> _Where = null;
			insert_node(ref _Where, new GenericPair<int, CloneableTable>(_Keyval, _Mappedval), null);
			}

		void ICollection<KeyValuePair<int, CloneableTable>>.Add(KeyValuePair<int, CloneableTable> _Kvpair)
			{
			GenericPair<ListNode2, bool> _Where = null;
			insert_node(ref _Where, new GenericPair<int, CloneableTable>(_Kvpair.Key, _Kvpair.Value), null);
			}

		void ICollection<KeyValuePair<int, CloneableTable>>.Clear()
			{
			this.clear();
			}

		bool ICollection<KeyValuePair<int, CloneableTable>>.Contains(KeyValuePair<int, CloneableTable> _Kvpair)
			{
			GenericPair<int, CloneableTable> _Val = new GenericPair<int, CloneableTable>(_Kvpair.Key, _Kvpair.Value);
			ListNode2 _Ptr;
			// Linear scan that compares the whole pair with Equals, not just the key, and stops on
			// reaching the _Myhead sentinel.
			for (_Ptr = front_node(); _Ptr != ((NodeList2)_Mylist)._Myhead; _Ptr = _Ptr.next_node())
				if (_Val.Equals(_Ptr._Value))
					return (true);
			return (false);
			}

		bool IDictionary<int, CloneableTable>.Remove(int _Keyval)
			{
			// erase returns how many nodes it removed; any nonzero count means the key was
			// present.
			return (this.erase(_Keyval) != 0);
			}

		bool ICollection<KeyValuePair<int, CloneableTable>>.Remove(KeyValuePair<int, CloneableTable> _Kvpair)
			{
			ListNode2 _Ptr;
			// Removes only the first node whose key and mapped value both match, each tested with
			// object.Equals.
			for (_Ptr = front_node(); _Ptr != ((NodeList2)_Mylist)._Myhead; _Ptr = _Ptr.next_node())
				if (((object)_Kvpair.Key).Equals(_Ptr._Value.first)
					&& ((object)_Kvpair.Value).Equals(_Ptr._Value.second))
					{	// found node to erase, do it
					erase_node(_Ptr);
					return (true);
					}
			return (false);
			}

		ICollection<int> IDictionary<int, CloneableTable>.Keys
			{
			get
				{
				// Builds a new List on each call, so the result is a snapshot that later changes
				// to the map do not alter.
				List<int> _Result = new List<int>();
				for (MapIterator _First = ((NodeList2)_Mylist).begin(); _First != end(); ++_First)
					_Result.Add(_First._Mynode._Value.first);
				return (_Result);
				}
			}

		ICollection<CloneableTable> IDictionary<int, CloneableTable>.Values
			{
			get
				{
				List<CloneableTable> _Result = new List<CloneableTable>();
				for (MapIterator _First = ((NodeList2)_Mylist).begin(); _First != end(); ++_First)
					_Result.Add(_First._Mynode._Value.second);
				return (_Result);
				}
			}

		bool IDictionary<int, CloneableTable>.ContainsKey(int _Keyval)
			{
			return (count(_Keyval) != 0);
			}

		bool IDictionary<int, CloneableTable>.TryGetValue(int _Keyval, out CloneableTable _Mappedval)
			{
			MapIterator _Where;
			// Takes the first node not ordered before the key; a hit only when it holds the key.
			_Where._Mynode = lower_bound_node(_Keyval);
			MapIterator _End = end();
			// The end test comes first, so the sentinel's value is never compared as a key.
			if (_Where.equal_to(ref _End) || _Where._Mynode._Value.first != _Keyval)
				{
				_Mappedval = default(CloneableTable);
				return (false);
				}
			_Mappedval = _Where._Mynode._Value.second;
			return (true);
			}
		#endregion
		}
}
}
