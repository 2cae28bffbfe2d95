/*
 * Exposes a string-keyed binary tree of IRoutingActionParameter values through the standard .NET
 * dictionary and collection interfaces, mapping each interface member onto the tree's insert_node,
 * erase, erase_node, count, find and clear. Traversals start at _Myhead._Left and follow next_node
 * until they return to the sentinel _Myhead, which also marks "not found" for find.
 * RoutingParameterPairCollection adds the same collection view over GenericPair elements, and
 * RoutingParameterPairSet only adds constructors for further derivation.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Microsoft.VisualC.StlClr;
using WelviTix;

namespace cliext
{
	namespace impl
	{
		class RoutingParameterMap :
			RoutingParameterTree, IDictionary<string, IRoutingActionParameter>
		{	// class for mapping unique string keys to instances of IRoutingActionParameter

			public RoutingParameterMap() :
				base() {
			}	// construct empty map from defaults

			public RoutingParameterMap(RoutingParameterMap _Right) :
				base(_Right) {
			}	// construct by copying _Right

			/// <summary>
			/// Both accessors read _Where.first after the call, so insert_node must fill _Where
			/// with the node holding _Key. The pair passed in carries only the key, so a newly made
			/// entry's value is what that constructor leaves until a setter assigns one.
			/// </summary>
			public virtual IRoutingActionParameter this[string _Key] {
				get {	// find or insert key, return mapped value
					GenericPair<ParameterTreeNode, bool> _Where = null;
					insert_node(ref _Where, new GenericPair<string, IRoutingActionParameter>(_Key));
					return _Where.first._Value.second;
				}
				set {	// find or insert key, store mapped value
					GenericPair<ParameterTreeNode, bool> _Where = null;
					insert_node(ref _Where, new GenericPair<string, IRoutingActionParameter>(_Key));
					_Where.first._Value.second = value;
				}
			}

			int ICollection<KeyValuePair<string, IRoutingActionParameter>>.Count {
				get {
					return _Mysize;
				}
			}

			bool ICollection<KeyValuePair<string, IRoutingActionParameter>>.IsReadOnly {
				[return: MarshalAs(UnmanagedType.U1)]
				get {
					return false;
				}
			}

			/// <summary>
			/// Walks backward from the sentinel, writing slots from the highest index down, so the
			/// array still ends in tree order. With three entries and _First = 2, slots 4, 3 and 2
			/// get the last, middle and first pairs. The array needs room through index _First +
			/// _Mysize - 1.
			/// </summary>
			void ICollection<KeyValuePair<string, IRoutingActionParameter>>.CopyTo(KeyValuePair<string, IRoutingActionParameter>[] _Dest, int _First) {	// copy all pairs, last first
				ParameterTreeNode _Node = _Myhead;
				for (int _Idx = _Mysize - 1; _Idx >= 0; --_Idx) {
					_Node = _Node.prev_node();
					_Dest[_Idx + _First] = new KeyValuePair<string, IRoutingActionParameter>(_Node._Value.first, _Node._Value.second);
				}
			}

			/// <summary>
			/// Enumeration starts at the leftmost node, the smallest key.
			/// </summary>
			IEnumerator<KeyValuePair<string, IRoutingActionParameter>> IEnumerable<KeyValuePair<string, IRoutingActionParameter>>.GetEnumerator() {
				return new ParameterTreeEnumerator(_Myhead._Left);
			}

			/// <summary>
			/// The insertion result left in _Where is dropped, so the caller gets no sign of
			/// whether a new entry was made.
			/// </summary>
			void IDictionary<string, IRoutingActionParameter>.Add(string _Keyval, IRoutingActionParameter _Mappedval) {
				GenericPair<ParameterTreeNode, bool> _Where = null;
				insert_node(ref _Where, new GenericPair<string, IRoutingActionParameter>(_Keyval, _Mappedval));
			}

			void ICollection<KeyValuePair<string, IRoutingActionParameter>>.Add(KeyValuePair<string, IRoutingActionParameter> _Kvpair) {
				GenericPair<ParameterTreeNode, bool> _Where = null;
				insert_node(ref _Where, new GenericPair<string, IRoutingActionParameter>(_Kvpair.Key, _Kvpair.Value));
			}

			void ICollection<KeyValuePair<string, IRoutingActionParameter>>.Clear() {
				clear();
			}

			/// <summary>
			/// A linear scan comparing whole pairs with GenericPair.Equals; the key ordering is not
			/// used to narrow the search.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			bool ICollection<KeyValuePair<string, IRoutingActionParameter>>.Contains(KeyValuePair<string, IRoutingActionParameter> _Kvpair) {
				GenericPair<string, IRoutingActionParameter> _Pair = new GenericPair<string, IRoutingActionParameter>(_Kvpair.Key, _Kvpair.Value);
				for (ParameterTreeNode _Node = _Myhead._Left; _Node != _Myhead; _Node = _Node.next_node()) {
					if (_Pair.Equals(_Node._Value))
						return true;
				}
				return false;
			}

			/// <summary>
			/// erase returns how many entries were removed, so any non-zero count counts as
			/// success.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			bool IDictionary<string, IRoutingActionParameter>.Remove(string _Keyval) {
				return erase(_Keyval) != 0;
			}

			/// <summary>
			/// Matches the key with string Equals and the value with object Equals, erases only the
			/// first node that matches both, and stops.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			bool ICollection<KeyValuePair<string, IRoutingActionParameter>>.Remove(KeyValuePair<string, IRoutingActionParameter> _Kvpair) {
				for (ParameterTreeNode _Node = _Myhead._Left; _Node != _Myhead; _Node = _Node.next_node()) {
					if (_Kvpair.Key.Equals(_Node._Value.first)
						&& ((object)_Kvpair.Value).Equals(_Node._Value.second)) {
						erase_node(_Node);
						return true;
					}
				}
				return false;
			}

			/// <summary>
			/// Builds a new List on each call in key order, so later changes to the map are not
			/// reflected in a list already returned.
			/// </summary>
			ICollection<string> IDictionary<string, IRoutingActionParameter>.Keys {
				get {
					List<string> _Keys = new List<string>();
					for (ParameterTreeIterator _It = begin(); _It._Mynode != _Myhead; _It._Mynode = _It._Mynode.next_node())
						_Keys.Add(_It._Mynode._Value.first);
					return _Keys;
				}
			}

			ICollection<IRoutingActionParameter> IDictionary<string, IRoutingActionParameter>.Values {
				get {
					List<IRoutingActionParameter> _Values = new List<IRoutingActionParameter>();
					for (ParameterTreeIterator _It = begin(); _It._Mynode != _Myhead; _It._Mynode = _It._Mynode.next_node())
						_Values.Add(_It._Mynode._Value.second);
					return _Values;
				}
			}

			/// <summary>
			/// count of the key is zero or more, and any non-zero result means present.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			bool IDictionary<string, IRoutingActionParameter>.ContainsKey(string _Keyval) {
				return count(_Keyval) != 0;
			}

			/// <summary>
			/// find returns an iterator on the sentinel when the key is absent; in that case the
			/// out value is null and the result is false.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			bool IDictionary<string, IRoutingActionParameter>.TryGetValue(string _Keyval, out IRoutingActionParameter _Mappedval) {
				ParameterTreeIterator _Where = find(_Keyval);
				if (_Where._Mynode == _Myhead) {
					_Mappedval = null;
					return false;
				}
				_Mappedval = _Where._Mynode._Value.second;
				return true;
			}
		};

		[DefaultMember("Item")]
		class RoutingParameterPairCollection :
			RoutingParameterMap, ICollection<GenericPair<string, IRoutingActionParameter>>, IEnumerable<GenericPair<string, IRoutingActionParameter>>
		{	// map that is also a collection of key/value pairs

			public RoutingParameterPairCollection() :
				base() {
			}	// construct empty map from defaults

			public RoutingParameterPairCollection(RoutingParameterPairCollection _Right) :
				base(_Right) {
			}	// construct by copying _Right

			int ICollection<GenericPair<string, IRoutingActionParameter>>.Count {
				get {
					return _Mysize;
				}
			}

			bool ICollection<GenericPair<string, IRoutingActionParameter>>.IsReadOnly {
				[return: MarshalAs(UnmanagedType.U1)]
				get {
					return false;
				}
			}

			/// <summary>
			/// Unlike the KeyValuePair version, this stores each node's own pair object in the
			/// array, so the array and the map share the same pair instances.
			/// </summary>
			void ICollection<GenericPair<string, IRoutingActionParameter>>.CopyTo(GenericPair<string, IRoutingActionParameter>[] _Dest, int _First) {	// copy all pairs, last first
				ParameterTreeNode _Node = _Myhead;
				for (int _Idx = _Mysize - 1; _Idx >= 0; --_Idx) {
					_Node = _Node.prev_node();
					_Dest[_Idx + _First] = _Node._Value;
				}
			}

			/// <summary>
			/// Starts at the leftmost node, like the KeyValuePair enumerator, but yields the stored
			/// GenericPair elements.
			/// </summary>
			IEnumerator<GenericPair<string, IRoutingActionParameter>> IEnumerable<GenericPair<string, IRoutingActionParameter>>.GetEnumerator() {
				return new TreeEnumerator<string, GenericPair<string, IRoutingActionParameter>>(_Myhead._Left);
			}

			/// <summary>
			/// The pair is handed to insert_node as given, and the insertion result is discarded.
			/// </summary>
			void ICollection<GenericPair<string, IRoutingActionParameter>>.Add(GenericPair<string, IRoutingActionParameter> _Val) {
				GenericPair<ParameterTreeNode, bool> _Where = null;
				insert_node(ref _Where, _Val);
			}

			void ICollection<GenericPair<string, IRoutingActionParameter>>.Clear() {
				clear();
			}

			[return: MarshalAs(UnmanagedType.U1)]
			bool ICollection<GenericPair<string, IRoutingActionParameter>>.Contains(GenericPair<string, IRoutingActionParameter> _Val) {
				for (ParameterTreeNode _Node = _Myhead._Left; _Node != _Myhead; _Node = _Node.next_node()) {
					if (_Val.Equals(_Node._Value))
						return true;
				}
				return false;
			}

			/// <summary>
			/// Same rule as the KeyValuePair overload: key and value must both be Equal, and only
			/// the first such node is erased.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			bool ICollection<GenericPair<string, IRoutingActionParameter>>.Remove(GenericPair<string, IRoutingActionParameter> _Val) {
				for (ParameterTreeNode _Node = _Myhead._Left; _Node != _Myhead; _Node = _Node.next_node()) {
					if (_Val.first.Equals(_Node._Value.first)
						&& ((object)_Val.second).Equals(_Node._Value.second)) {
						erase_node(_Node);
						return true;
					}
				}
				return false;
			}
		};

		/// <summary>
		/// Adds no behaviour of its own; ClonableRoutingParameterMap derives from it and clones
		/// through the copy constructor.
		/// </summary>
		[DefaultMember("Item")]
		class RoutingParameterPairSet :
			RoutingParameterPairCollection
		{
			public RoutingParameterPairSet() :
				base() {
			}	// construct empty map from defaults

			public RoutingParameterPairSet(RoutingParameterPairSet _Right) :
				base(_Right) {
			}	// construct by copying _Right
		};
	}
}
