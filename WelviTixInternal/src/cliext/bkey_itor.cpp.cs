using System;
using WelviTix;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;
using cliext.impl;

namespace cliext
{
    /// <summary>
    /// Iterator over map nodes holding context/survey pairs; it has a single node field and bias is
    /// always zero, so equality reduces to node identity.
    /// </summary>
    internal struct PairBidirectionalIterator : IBidirectionalIterator<GenericPair<Context, ISurvey>>
    {	// special pair version of const bidirectional iterator
        internal PairNode _Mynode;	// pointer to node

        public PairBidirectionalIterator(ContainerBidirectionalIterator<GenericPair<Context, ISurvey>> _Right)
        {	// construct with const iterator
            // Throws if the other iterator's node is not a PairNode; a null node converts to null
            // without error.
            _Mynode = (PairNode)_Right.get_node();
        }

        public PairBidirectionalIterator(PairNode _Node)
        {	// construct from node
            _Mynode = _Node;
        }

        public static implicit operator ContainerBidirectionalIterator<GenericPair<Context, ISurvey>>(PairBidirectionalIterator _It)
        {	// convert to bidirectional iterator
            return new ContainerBidirectionalIterator<GenericPair<Context, ISurvey>>(_It._Mynode);
        }

        public int get_bias()
        {	// get iterator bias
            return 0;
        }

        public object get_node()
        {	// get pointer to node
            return _Mynode;
        }

        /// <summary>
        /// A null node and a node whose head is null both count as invalid, since container() then
        /// yields null.
        /// </summary>
        public bool valid()
        {	// test for valid iterator
            return container() != null;
        }

        public object container()
        {	// get pointer to container
            return _Mynode == null ? null : _Mynode.container();
        }

        public void next()
        {	// increment
            _Mynode = _Mynode.next_node();
        }

        /// <summary>
        /// Comparing iterators from different containers, or from an invalid one, throws rather
        /// than returning false.
        /// </summary>
        public bool equal_to(ref PairBidirectionalIterator _Right)
        {	// compare equality with another const iterator
            if (container() == null || container() != _Right.container())
                throw new ArgumentException();
            return _Mynode == _Right._Mynode;
        }

        public bool equal_to(IInputIterator<GenericPair<Context, ISurvey>> _Right)
        {	// compare equality with another bidirectional iterator
            if (container() == null || container() != _Right.container())
                throw new ArgumentException();
            // Bias must be zero on both sides, because a foreign iterator with nonzero bias can
            // share this node yet sit at a different position.
            return 0 == _Right.get_bias() && (object)_Mynode == _Right.get_node();
        }

        /// <summary>
        /// Reading through the head node or an unlinked node throws InvalidOperationException from
        /// the node's value getter.
        /// </summary>
        public ref GenericPair<Context, ISurvey> get_cref()
        {	// get const reference to element
            return ref _Mynode._Value;
        }

        public ref GenericPair<Context, ISurvey> get_ref()
        {	// get reference to element
            return ref _Mynode._Value;
        }

        public void prev()
        {	// decrement
            _Mynode = _Mynode.prev_node();
        }

        public static ref GenericPair<Context, ISurvey> op_MemberSelection(ref PairBidirectionalIterator _Left)
        {	// get pointer to class object
            return ref _Left._Mynode._Value;
        }

        /// <summary>
        /// The struct is passed by value, so only the returned copy is advanced; the caller's
        /// variable changes only when the result is assigned.
        /// </summary>
        public static PairBidirectionalIterator operator ++(PairBidirectionalIterator _Left)
        {	// preincrement
            _Left._Mynode = _Left._Mynode.next_node();
            return _Left;
        }

        /// <summary>
        /// Inherits equal_to's rule: comparing iterators of two containers throws instead of
        /// yielding true from operator != .
        /// </summary>
        public static bool operator ==(PairBidirectionalIterator _Left, PairBidirectionalIterator _Right)
        {	// test for iterator equality
            return _Left.equal_to(ref _Right);
        }

        public static bool operator !=(PairBidirectionalIterator _Left, PairBidirectionalIterator _Right)
        {	// test for iterator inequality
            return !_Left.equal_to(ref _Right);
        }

        /// <summary>
        /// Stepping back from the first element returns its previous link; stepping from the head
        /// itself throws.
        /// </summary>
        public static PairBidirectionalIterator operator --(PairBidirectionalIterator _Left)
        {	// predecrement
            _Left._Mynode = _Left._Mynode.prev_node();
            return _Left;
        }

        int IBaseIterator<GenericPair<Context, ISurvey>>.get_bias()
        {	// return bias
            return get_bias();
        }

        object IBaseIterator<GenericPair<Context, ISurvey>>.get_node()
        {	// return node
            return get_node();
        }

        bool IBaseIterator<GenericPair<Context, ISurvey>>.valid()
        {	// test if valid
            return valid();
        }

        object IBaseIterator<GenericPair<Context, ISurvey>>.container()
        {	// get pointer to container
            return container();
        }

        void IBaseIterator<GenericPair<Context, ISurvey>>.next()
        {	// increment
            next();
        }

        bool IInputIterator<GenericPair<Context, ISurvey>>.equal_to(IInputIterator<GenericPair<Context, ISurvey>> _Right)
        {	// test for iterator equality
            return equal_to(_Right);
        }

        ref GenericPair<Context, ISurvey> IInputIterator<GenericPair<Context, ISurvey>>.get_cref()
        {	// get const reference to element
            return ref _Mynode._Value;
        }

        ref GenericPair<Context, ISurvey> IOutputIterator<GenericPair<Context, ISurvey>>.get_ref()
        {	// get reference to element
            return ref _Mynode._Value;
        }

        void IBidirectionalIterator<GenericPair<Context, ISurvey>>.prev()
        {	// decrement
            prev();
        }
    }
}
