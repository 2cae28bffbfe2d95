/*
 * Implements a random-access iterator over a Sequence by keeping the container and an integer
 * offset. Valid offsets run from 0 to size() inclusive, with size() acting as the end position;
 * moves outside that range throw InvalidOperationException and leave the offset unchanged.
 * Comparisons and distance require both iterators to share a container and throw ArgumentException
 * otherwise. The explicit interface members forward to the public ones, so the iterator behaves
 * the same whether it is reached through IBaseIterator, IInputIterator, IOutputIterator,
 * IBidirectionalIterator or IRandomAccessIterator.
 */
namespace cliext
{
    using System;
    using System.Diagnostics.Contracts;
    using System.Runtime.InteropServices;
    using Microsoft.VisualC.StlClr;
    using Microsoft.VisualC.StlClr.Generic;
    /// <summary>
    /// Represents an iterator over a vector's contents.
    /// </summary>
    internal class ContainerIterator : IRandomAccessIterator<object>
    {
        public ContainerIterator(Sequence _Cont, int _Offset)
        {
            _Mycont = _Cont;
            _Myoffset = _Offset;
        }
        /// <summary>
        /// The clone shares the container but has its own offset, so moving one does not move the
        /// other.
        /// </summary>
        public virtual object Clone()
        {
            return new ContainerIterator(_Mycont, _Myoffset);
        }
        public int get_bias()
        {
            return (_Myoffset);
        }
        /// <summary>
        /// This iterator has no node, and equal_to relies on the other side returning null here.
        /// </summary>
        public object get_node()
        {
            return (null);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool valid()
        {
            Sequence _Myseq = _Mycont;
            // A null container is invalid; the end offset equal to size() still counts as valid.
            return (_Myseq != null
                && 0 <= _Myoffset && _Myoffset <= _Myseq.size());
        }
        public object container()
        {
            return (_Mycont);
        }
        public void MoveNext()
        {
            int _Off = _Myoffset + 1;
            // Stepping from size() to size()+1 throws, so the iterator cannot move past the end.
            if (!(0 <= _Off && _Off <= _Mycont.size()))
                throw new InvalidOperationException();
            ++_Myoffset;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool equal_to(IInputIterator<object> _Right)
        {
            // Also throws when this iterator has no container. Equality needs the same offset and
            // a null node on the other side.
            if (_Mycont != null && this.container() == _Right.container())
                return (this.get_bias() == _Right.get_bias() && _Right.get_node() == null);
            else
                throw new ArgumentException();
        }
        public ref object get_cref()
        {
            Sequence mycont = _Mycont;
            // The element is stored in _Myval and a reference to that field is returned, so
            // writing through it changes _Myval, not the container; get_ref gives the container
            // slot instead.
            _Myval = mycont[_Myoffset];
            return ref _Myval;
        }
        public ref object get_ref()
        {
            Sequence mycont = _Mycont;
            return ref mycont.at_bias(_Myoffset);
        }
        public void MovePrevious()
        {
            // Moving back from offset 0 would give -1, so it throws.
            int _Off = _Myoffset - 1;
            if (!(0 <= _Off && _Off <= _Mycont.size()))
                throw new InvalidOperationException();
            --_Myoffset;
        }
        public int Advance(int _Offset)
        {
            // Negative offsets move backward. Example: at offset 3 on a size-4 sequence,
            // Advance(2) gives 5 and throws, while Advance(-3) gives 0 and returns it.
            int _Off = _Myoffset + _Offset;
            if (!(0 <= _Off && _Off <= _Mycont.size()))
                throw new InvalidOperationException();
            else
            {
                _Myoffset = _Off;
                return (_Off);
            }
        }
        /// <summary>
        /// Example: offsets 5 and 2 give 3; the sign shows which iterator is further along.
        /// </summary>
        public int distance(IRandomAccessIterator<object> _Right)
        {
            if (_Mycont != null && this.container() == _Right.container())
                return _Myoffset - _Right.get_bias();
            else
                throw new ArgumentException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool less_than(IRandomAccessIterator<object> _Right)
        {
            if (_Mycont != null && this.container() == _Right.container())
                return _Myoffset < _Right.get_bias();
            else
                throw new ArgumentException();
        }
        /// <summary>
        /// Indexes the container by absolute position; _Myoffset is not added.
        /// </summary>
        public object this[int _Pos]
        {
            get
            {
                Sequence mycont = _Mycont;
                return mycont[_Pos];
            }
            set
            {
                Sequence mycont = _Mycont;
                mycont[_Pos] = value;
            }
        }
        int IBaseIterator<object>.get_bias()
        {
            return get_bias();
        }
        object IBaseIterator<object>.get_node()
        {
            return get_node();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        bool IBaseIterator<object>.valid()
        {
            return valid();
        }
        object IBaseIterator<object>.container()
        {
            return container();
        }
        void IBaseIterator<object>.next()
        {
            MoveNext();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        bool IInputIterator<object>.equal_to(IInputIterator<object> _Right)
        {
            return equal_to(_Right);
        }
        ref object IInputIterator<object>.get_cref()
        {
            return ref get_cref();
        }
        ref object IOutputIterator<object>.get_ref()
        {
            return ref get_ref();
        }
        void IBidirectionalIterator<object>.prev()
        {
            MovePrevious();
        }
        int IRandomAccessIterator<object>.move(int _Offset)
        {
            return Advance(_Offset);
        }
        int IRandomAccessIterator<object>.distance(IRandomAccessIterator<object> _Right)
        {
            return distance(_Right);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        bool IRandomAccessIterator<object>.less_than(IRandomAccessIterator<object> _Right)
        {
            return less_than(_Right);
        }

        internal Sequence _Mycont;
        internal int _Myoffset;
        internal object _Myval;
    }
}
