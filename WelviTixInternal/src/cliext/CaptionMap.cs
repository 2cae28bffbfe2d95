/*
 * Exposes a NodeList keyed by RoutingCaptionType, ordered by the comp delegate of
 * RoutingCaptionTreeTraits, as an IDictionary. Lookups use find, which returns the head sentinel
 * for an absent key, so methods test against _Mylist._Myhead rather than null. Inserts use
 * insert_node, which hands back the existing node for a known key, and enumeration walks the ring
 * from the node after the head.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.VisualC.StlClr;
using WelviTix;
using cliext.impl;

namespace cliext
{
	/// <summary>
	/// Map of a routing's captions by caption type, in the order of Module1.less, one caption per
	/// type. Like the other maps here, reading an absent key through the indexer inserts it, and
	/// Add of an existing key leaves the old value.
	/// </summary>
	internal class CaptionMap : RoutingCaptionTreeTraits, IDictionary<RoutingCaptionType, IRoutingCaption>
		{
		public CaptionMap()
			{	// construct empty map
			_Mylist = new NodeList<RoutingCaptionType, IRoutingCaption>(comp);
			}

		public virtual IRoutingCaption this[RoutingCaptionType _Key]
			{
			get
				{
				// insert_node gives the existing node or a new one placed in key order, so a read
				// of a new key also adds it.
				return (_Mylist.insert_node(new GenericPair<RoutingCaptionType, IRoutingCaption>(_Key)).first._Myval.second);
				}
			set
				{
				// An existing key keeps its node and place; only its value changes.
				_Mylist.insert_node(new GenericPair<RoutingCaptionType, IRoutingCaption>(_Key)).first._Myval.second = value;
				}
			}

		public int Count
			{
			get
				{
				return (_Mylist._Mysize);
				}
			}

		public bool IsReadOnly
			{
			get
				{
				return (false);
				}
			}

		public ICollection<RoutingCaptionType> Keys
			{
			get
				{	// a snapshot in key order
				// Keys and Values copy into new lists, so later changes to the map don't show in
				// them.
				List<RoutingCaptionType> _Result = new List<RoutingCaptionType>();
				foreach (KeyValuePair<RoutingCaptionType, IRoutingCaption> _Kvpair in this)
					_Result.Add(_Kvpair.Key);
				return (_Result);
				}
			}

		public ICollection<IRoutingCaption> Values
			{
			get
				{
				List<IRoutingCaption> _Result = new List<IRoutingCaption>();
				foreach (KeyValuePair<RoutingCaptionType, IRoutingCaption> _Kvpair in this)
					_Result.Add(_Kvpair.Value);
				return (_Result);
				}
			}

		public void Add(RoutingCaptionType _Keyval, IRoutingCaption _Mappedval)
			{
			// Unlike Dictionary, a duplicate key neither throws nor replaces; the insert result is
			// ignored.
			_Mylist.insert_node(new GenericPair<RoutingCaptionType, IRoutingCaption>(_Keyval, _Mappedval));
			}

		public void Add(KeyValuePair<RoutingCaptionType, IRoutingCaption> _Kvpair)
			{
			Add(_Kvpair.Key, _Kvpair.Value);
			}

		public void Clear()
			{
			_Mylist.clear();
			}

		public bool Contains(KeyValuePair<RoutingCaptionType, IRoutingCaption> _Kvpair)
			{	// key and value both match
			ListNode<RoutingCaptionType, IRoutingCaption> _Node = _Mylist.find(_Kvpair.Key);
			// Static Equals accepts null on either side, so a stored null caption matches a null
			// in the pair.
			return (_Node != _Mylist._Myhead && Equals(_Kvpair.Value, _Node._Myval.second));
			}

		public bool ContainsKey(RoutingCaptionType _Keyval)
			{
			return (_Mylist.count(_Keyval) != 0);
			}

		public void CopyTo(KeyValuePair<RoutingCaptionType, IRoutingCaption>[] _Dest, int _First)
			{
			// No bounds check: a destination too short throws IndexOutOfRangeException after the
			// earlier pairs are already copied.
			foreach (KeyValuePair<RoutingCaptionType, IRoutingCaption> _Kvpair in this)
				_Dest[_First++] = _Kvpair;
			}

		public IEnumerator<KeyValuePair<RoutingCaptionType, IRoutingCaption>> GetEnumerator()
			{
			return (new KeyValueEnumerator<RoutingCaptionType, IRoutingCaption>(_Mylist._Myhead._Next));
			}

		IEnumerator IEnumerable.GetEnumerator()
			{
			return (GetEnumerator());
			}

		public bool Remove(RoutingCaptionType _Keyval)
			{
			return (_Mylist.erase(_Keyval) != 0);
			}

		public bool Remove(KeyValuePair<RoutingCaptionType, IRoutingCaption> _Kvpair)
			{
			// Short-circuits, so the key is removed only when its stored value also matches.
			return (Contains(_Kvpair) && Remove(_Kvpair.Key));
			}

		public bool TryGetValue(RoutingCaptionType _Keyval, out IRoutingCaption _Mappedval)
			{
			ListNode<RoutingCaptionType, IRoutingCaption> _Node = _Mylist.find(_Keyval);
			// An absent key sets the out value to null and returns false.
			_Mappedval = (_Node == _Mylist._Myhead ? null : _Node._Myval.second);
			return (_Node != _Mylist._Myhead);
			}

		// data members
		internal NodeList<RoutingCaptionType, IRoutingCaption> _Mylist;
		}
}
