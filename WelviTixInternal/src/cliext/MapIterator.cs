using System;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;
using cliext.impl;

namespace cliext
{
	/// <summary>
	/// Value-type iterator; copies share the node, and ++/-- return a moved copy instead of
	/// changing the operand.
	/// </summary>
	internal struct MapIterator
		: IBidirectionalIterator<GenericPair<int, CloneableTable>>
		{	// bidirectional iterator over the map's nodes
		public MapIterator(ContainerBidirectionalIterator<GenericPair<int, CloneableTable>> _Right)
			{	// construct from container iterator
			_Mynode = (ListNode2)_Right.get_node();
			}

		public MapIterator(ListNode2 _Node)
			{	// construct from node pointer
			_Mynode = _Node;
			}

		public static implicit operator ContainerBidirectionalIterator<GenericPair<int, CloneableTable>>(MapIterator _Right)
			{	// convert to container iterator
			return (new ContainerBidirectionalIterator<GenericPair<int, CloneableTable>>(_Right._Mynode));
			}

		#region IBaseIterator Implementation
		public int get_bias()
			{	// identify position in bidirectional range
			// Node-based iterators have no offset, so the bias is always zero.
			return (0);
			}

		public object get_node()
			{	// identify node in bidirectional range
			return (_Mynode);
			}

		public bool valid()
			{	// test if iterator is valid
			// A null node or a detached node counts as invalid.
			return (container() != null);
			}

		public object container()
			{	// identify container in bidirectional range
			return (_Mynode == null ? null : _Mynode.container());
			}

		public void next()
			{	// increment iterator one index
			_Mynode = _Mynode.next_node();
			}
		#endregion

		#region IInputIterator Implementation
		public bool equal_to(ref MapIterator _Right)
			{	// test for iterator equality
			// Comparing iterators from different containers, or from an invalid one, throws
			// ArgumentException instead of returning false.
			if (container() != null && container() == _Right.container())
				return ((object)_Mynode == (object)_Right._Mynode);
			throw new ArgumentException();
			}

		public bool equal_to(IInputIterator<GenericPair<int, CloneableTable>> _Right)
			{	// test for iterator equality
			if (container() != null && container() == _Right.container())
				return (0 == _Right.get_bias() && (object)_Mynode == _Right.get_node());
			throw new ArgumentException();
			}

		public ref GenericPair<int, CloneableTable> get_cref()
			{
			// Returns a reference into the node, so callers can change the stored pair in place.
			return ref _Mynode._Value;
			}
		#endregion

		#region IOutputIterator Implementation
		public ref GenericPair<int, CloneableTable> get_ref()
			{
			return ref _Mynode._Value;
			}
		#endregion

		#region IBidirectionalIterator Implementation
		public void prev()
			{	// decrement iterator one index
			_Mynode = _Mynode.prev_node();
			}
		#endregion

		#region Operators
		public static ref GenericPair<int, CloneableTable> op_MemberSelection(ref MapIterator _Left)
			{	// return designated value
			return ref _Left._Mynode._Value;
			}

		public static MapIterator operator ++(MapIterator _Left)
			{	// preincrement
			// Increment past the last node reaches the head sentinel; stepping from a null node
			// throws.
			_Left._Mynode = _Left._Mynode.next_node();
			return (_Left);
			}

		public static MapIterator operator --(MapIterator _Left)
			{	// predecrement
			_Left._Mynode = _Left._Mynode.prev_node();
			return (_Left);
			}

		public static bool operator ==(MapIterator _Left, MapIterator _Right)
			{	// test for iterator equality
			return (_Left.equal_to(ref _Right));
			}

		public static bool operator !=(MapIterator _Left, MapIterator _Right)
			{	// test for iterator inequality
			return (!_Left.equal_to(ref _Right));
			}
		#endregion

		// data members
		internal ListNode2 _Mynode;
		}
}
