// The node list behind the engine's maps, written once and named by aliases after the
// instantiations the decompiled files use.
global using ListNode2 = cliext.impl.ListNode<int, cliext.CloneableTable>;
global using KeyValueEnumerator2 = cliext.impl.KeyValueEnumerator<int, cliext.CloneableTable>;
global using ParameterTreeNode = cliext.impl.ListNode<string, WelviTix.IRoutingActionParameter>;
global using ParameterTreeEnumerator = cliext.impl.KeyValueEnumerator<string, WelviTix.IRoutingActionParameter>;

using System;
using System.Collections.Generic;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext
{
namespace impl
{
	/// <summary>
	/// Node of a NodeList; the head node is the sentinel and the only one holding the list.
	/// </summary>
	internal class ListNode<TKey, TMapped> : INode<GenericPair<TKey, TMapped>>
		{
		public ListNode(IBidirectionalContainer<GenericPair<TKey, TMapped>> _Owner)
			{	// construct from owner (head) or null (element)
			_Mycont = _Owner;
			}

		public ListNode<TKey, TMapped> _Left
			{	// on the head: the first element, as a tree head's _Left is
			get
				{
				return (_Next);
				}
			}

		public IBidirectionalContainer<GenericPair<TKey, TMapped>> container()
			{	// the same list for the head and every element
			return (_Head == null ? null : _Head._Mycont);
			}

		public bool is_head()
			{
			return (_Mycont != null);
			}

		public ListNode<TKey, TMapped> next_node()
			{
			if (this != _Head && _Head != null)
				return (_Next);
			throw new InvalidOperationException();
			}

		public ListNode<TKey, TMapped> prev_node()
			{	// from the head this is the last element; refused only before the first
			if (_Prev != _Head && _Head != null)
				return (_Prev);
			throw new InvalidOperationException();
			}

		public virtual ref GenericPair<TKey, TMapped> _Value
			{
			get
				{
				if (this != _Head && _Head != null)
					return ref _Myval;
				throw new InvalidOperationException();
				}
			}

		INode<GenericPair<TKey, TMapped>> INode<GenericPair<TKey, TMapped>>.next_node()
			{
			return (next_node());
			}

		INode<GenericPair<TKey, TMapped>> INode<GenericPair<TKey, TMapped>>.prev_node()
			{
			return (prev_node());
			}

		// data members
		internal IBidirectionalContainer<GenericPair<TKey, TMapped>> _Mycont;	// only in the head
		internal ListNode<TKey, TMapped> _Head;
		internal ListNode<TKey, TMapped> _Next;
		internal ListNode<TKey, TMapped> _Prev;
		internal GenericPair<TKey, TMapped> _Myval;
		}

	/// <summary>
	/// Ring of nodes around a head sentinel, in key order by _Less, one node per key.
	/// </summary>
	internal class NodeList<TKey, TMapped> : IBidirectionalContainer<GenericPair<TKey, TMapped>>
		{
		public NodeList(BinaryDelegate<TKey, TKey, bool> _Pred)
			{	// construct empty list ordered by _Pred (strictly less)
			_Less = _Pred;
			_Myhead = new ListNode<TKey, TMapped>(this);
			_Myhead._Head = _Myhead._Next = _Myhead._Prev = _Myhead;
			}

		public uint get_generation()
			{
			return (0);
			}

		internal ListNode<TKey, TMapped> lower_bound(TKey _Key)
			{	// first node not ordered before _Key, or the head
			ListNode<TKey, TMapped> _Node = _Myhead._Next;
			while (_Node != _Myhead && _Less(_Node._Myval.first, _Key))
				_Node = _Node._Next;
			return (_Node);
			}

		internal ListNode<TKey, TMapped> find(TKey _Key)
			{	// node holding _Key, or the head
			ListNode<TKey, TMapped> _Node = lower_bound(_Key);
			return (_Node == _Myhead || _Less(_Key, _Node._Myval.first) ? _Myhead : _Node);
			}

		internal int count(TKey _Key)
			{
			return (find(_Key) == _Myhead ? 0 : 1);
			}

		internal GenericPair<ListNode<TKey, TMapped>, bool> insert_node(GenericPair<TKey, TMapped> _Val)
			{	// find _Val's key, or store _Val itself in a new node before the next greater key
			ListNode<TKey, TMapped> _Where = lower_bound(_Val.first);
			if (_Where != _Myhead && !_Less(_Val.first, _Where._Myval.first))
				return (new GenericPair<ListNode<TKey, TMapped>, bool>(_Where, false));
			ListNode<TKey, TMapped> _Node = new ListNode<TKey, TMapped>(null);
			_Node._Head = _Myhead;
			_Node._Myval = _Val;
			_Node._Next = _Where;
			_Node._Prev = _Where._Prev;
			_Where._Prev._Next = _Node;
			_Where._Prev = _Node;
			++_Mysize;
			return (new GenericPair<ListNode<TKey, TMapped>, bool>(_Node, true));
			}

		internal void insert_copies(NodeList<TKey, TMapped> _Right)
			{	// copy _Right's pairs, so the two lists share none
			for (ListNode<TKey, TMapped> _Node = _Right._Myhead._Next; _Node != _Right._Myhead; _Node = _Node._Next)
				insert_node(new GenericPair<TKey, TMapped>(_Node._Myval.first, _Node._Myval.second));
			}

		internal void erase_node(ListNode<TKey, TMapped> _Where)
			{
			_Where._Prev._Next = _Where._Next;
			_Where._Next._Prev = _Where._Prev;
			--_Mysize;
			}

		internal int erase(TKey _Key)
			{	// number of nodes erased
			ListNode<TKey, TMapped> _Where = find(_Key);
			if (_Where == _Myhead)
				return (0);
			erase_node(_Where);
			return (1);
			}

		internal void clear()
			{
			_Myhead._Next = _Myhead._Prev = _Myhead;
			_Mysize = 0;
			}

		// data members
		internal BinaryDelegate<TKey, TKey, bool> _Less;
		internal ListNode<TKey, TMapped> _Myhead;
		internal int _Mysize;
		}

	/// <summary>
	/// Presents the stored pairs as KeyValuePairs, each built anew on reading.
	/// </summary>
	internal class KeyValueEnumerator<TKey, TMapped> : TreeEnumerator<TKey, GenericPair<TKey, TMapped>>,
		IEnumerator<KeyValuePair<TKey, TMapped>>
		{
		public KeyValueEnumerator(INode<GenericPair<TKey, TMapped>> _First)
			: base(_First)
			{
			}

		public new virtual KeyValuePair<TKey, TMapped> Current
			{
			get
				{
				GenericPair<TKey, TMapped> _Pair = base.Current;
				return (new KeyValuePair<TKey, TMapped>(_Pair.first, _Pair.second));
				}
			}
		}
}
}
