using System;
using WelviTix;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext.impl
{
    /// <summary>
    /// Head node carries the container and marks the sentinel; element nodes reach the container
    /// only through _Head.
    /// </summary>
    internal class PairNode : INode<GenericPair<Context, ISurvey>>
    {	// tree node for map and set
        public IBidirectionalContainer<GenericPair<Context, ISurvey>> _Mycont;	// pointer to container (only in head)
        public PairNode _Head;	// pointer to head node
        public PairNode _Next;	// pointer to next (successor) node
        public PairNode _Prev;	// pointer to previous (predecessor) node
        public GenericPair<Context, ISurvey> _Myval;	// the value

        public PairNode(IBidirectionalContainer<GenericPair<Context, ISurvey>> _Owner)
        {	// construct from owner / null node
            _Mycont = _Owner;
        }

        public IBidirectionalContainer<GenericPair<Context, ISurvey>> container()
        {	// get container
            // A node whose head is null is detached and reports no container.
            return _Head == null ? null : _Head._Mycont;
        }

        /// <summary>
        /// Only the head has _Mycont set, so a nonnull owner identifies the sentinel.
        /// </summary>
        public bool is_head()
        {	// test for head
            return _Mycont != null;
        }

        public PairNode next_node()
        {	// return next node
            // Moving from the head or from a detached node throws, so end cannot be incremented.
            if (this != _Head && _Head != null)
                return _Next;
            else
                throw new InvalidOperationException();
        }

        public PairNode prev_node()
        {	// return previous node
            PairNode _Tmp = _Head;
            if (this != _Tmp && _Tmp != null)
                return _Prev;
            else
                throw new InvalidOperationException();
        }

        public virtual ref GenericPair<Context, ISurvey> _Value
        {	// get node value
            get
            {
                // The head holds no element; reading its value throws, which also guards
                // dereferencing an end iterator.
                if (this != _Head && _Head != null)
                    return ref _Myval;
                else
                    throw new InvalidOperationException();
            }
        }

        IBidirectionalContainer<GenericPair<Context, ISurvey>> INode<GenericPair<Context, ISurvey>>.container()
        {	// get container
            return container();
        }

        bool INode<GenericPair<Context, ISurvey>>.is_head()
        {	// test for head
            return is_head();
        }

        INode<GenericPair<Context, ISurvey>> INode<GenericPair<Context, ISurvey>>.next_node()
        {	// return next node
            return next_node();
        }

        INode<GenericPair<Context, ISurvey>> INode<GenericPair<Context, ISurvey>>.prev_node()
        {	// return previous node
            return prev_node();
        }
    }
}
