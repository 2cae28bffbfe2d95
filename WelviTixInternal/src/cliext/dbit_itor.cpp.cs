using System;
using WelviTix;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;
using cliext.impl;

namespace cliext
{
    /// <summary>
    /// Read-only iterator: get_cref works, but the writable get_ref through the output interface
    /// always throws.
    /// </summary>
    internal struct PairConstIterator : IBidirectionalIterator<GenericPair<Context, ISurvey>>
    {	// special pair version of const set bidirectional iterator
        internal PairNode _Mynode;	// pointer to node

        public PairConstIterator(PairNode _Node)
        {	// construct from node
            _Mynode = _Node;
        }

        public int get_bias()
        {	// get iterator bias
            return 0;
        }

        public object get_node()
        {	// get pointer to node
            return _Mynode;
        }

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
        /// Throws ArgumentException when this iterator is invalid or the other belongs to another
        /// container.
        /// </summary>
        public bool equal_to(IInputIterator<GenericPair<Context, ISurvey>> _Right)
        {	// compare equality with another bidirectional const iterator
            if (container() == null || container() != _Right.container())
                throw new ArgumentException();
            // Equal only when both have zero bias and the same node.
            return 0 == _Right.get_bias() && (object)_Mynode == _Right.get_node();
        }

        public ref GenericPair<Context, ISurvey> get_cref()
        {	// get const reference to element
            return ref _Mynode._Value;
        }

        public void prev()
        {	// decrement
            _Mynode = _Mynode.prev_node();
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
            // Writing through a const iterator is refused at run time, not at compile time.
            throw new InvalidOperationException();
        }

        void IBidirectionalIterator<GenericPair<Context, ISurvey>>.prev()
        {	// decrement
            prev();
        }
    }
}
