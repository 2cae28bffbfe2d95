/*
 * A growable, array-backed sequence of ILanguage references with STL-style operations, exposed
 * through the StlClr IVector interface and the .NET collection interfaces. The core class keeps an
 * array, a live element count and a generation counter. Every insertion path goes through insert_n
 * and _Insert_space, and every removal goes through erase_n. Ranged inserts first append at the
 * end and then rotate the new items into place with three reversals. Iterators carry only the
 * owning container and an integer offset, so each iterator-based method first checks the container
 * and then works on offsets. The derived classes add generic ICollection/IList members and
 * constructors, and LanguageVector makes Clone return its own type.
 */
using System;
using WelviTix;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

namespace cliext.impl
{
    /// <summary>
    /// Only the first _Mysize slots of _Myarray hold elements. Slots past that up to capacity() are
    /// spare room that insertions fill before reallocating.
    /// </summary>
    internal class LanguageVectorCore : IVector<ILanguage>, IDisposable
    {
        /// <summary>
        /// Backing store. It stays null until something allocates, and capacity() reports 0 in that
        /// case.
        /// </summary>
        internal ILanguage[] _Myarray;
        /// <summary>
        /// Count of live elements. It is kept between 0 and _Myarray.Length.
        /// </summary>
        internal int _Mysize;
        /// <summary>
        /// Generation counter. insert_n, an erase_n that removes something, a reverse_n that swaps,
        /// swap and ReleaseBuffer increment it, and _Buy resets it to 0. reserve replaces the array
        /// without changing it.
        /// </summary>
        internal uint _Mygen;

        /// <summary>
        /// Fills the first _Count slots with null and sets the size to _Count. A count of 0 leaves
        /// _Myarray null, and a negative count throws from _Buy.
        /// </summary>
        public LanguageVectorCore(int _Count)
        {	// construct from specified count
            int i;
            ILanguage _Val = null;

            _Buy(_Count);
            for (i = 0; i < _Count; ++i)
                _Myarray[i] = _Val;
            _Mysize = i;
        }

        public LanguageVectorCore(LanguageVectorCore _Right)
        {	// construct by copying right
            int i;
            int _Count = _Right._Mysize;

            // _Buy returns _Count, so the loop walks indexes _Count-1 down to 0. It copies element
            // references, not the objects they refer to.
            for (i = _Buy(_Count); 0 <= --i; )
            {	// copy _Right elements
                // Reading through _Right.at checks each index against _Right's size.
                ILanguage _Val = _Right.at(i);
                _Myarray[i] = _Val;
            }
            _Mysize = _Right._Mysize;
        }

        private void ReleaseBuffer()
        {
            // Erasing first keeps the generation bump consistent with other removals. The array is
            // then dropped, so capacity() falls back to 0.
            erase_n(0, _Mysize);
            _Myarray = null;
            _Mysize = 0;
            _Mygen++;
        }

        public uint get_generation()
        {	// return generation counter
            return _Mygen;
        }

        public int get_bias(LanguageVectorIterator _Where)
        {	// return collection offset for iterator
            // An iterator from another vector is rejected with ArgumentException, even when its
            // offset would fit.
            if (_Where._Mycont != this)
                throw new ArgumentException();
            return _Where._Myoffset;
        }

        public bool valid_bias(int _Bias)
        {	// validate bias
            // The upper bound includes _Mysize, so the end position counts as valid even though
            // at() rejects it.
            return 0 <= _Bias && _Bias <= _Mysize;
        }

        public ref ILanguage at(int _Pos)
        {	// subscript
            // The valid index range is [0, _Mysize). Spare capacity beyond the size is never
            // reachable through here.
            if (_Pos < 0 || _Mysize <= _Pos)
                throw new ArgumentOutOfRangeException();
            return ref _Myarray[_Pos];
        }

        public ref ILanguage at_bias(int _Bias)
        {	// accept iterator value
            // It delegates straight to at(), so a bias equal to the size passes valid_bias but
            // throws here.
            return ref at(_Bias);
        }

        public virtual ILanguage this[int _Pos]
        {	// subscript
            get
            {
                return at(_Pos);
            }
            set
            {	// assign to subscript
                // The setter writes through the ref that at() returns, so it gets the same bounds
                // check as the getter.
                at(_Pos) = value;
            }
        }

        public virtual ILanguage front_item
        {	// first item
            get
            {	// get first item
                return front();
            }
            set
            {	// set first item
                front() = value;
            }
        }

        public virtual ILanguage back_item
        {	// last item
            get
            {	// get last item
                return back();
            }
            set
            {	// set last item
                back() = value;
            }
        }

        public ref ILanguage front()
        {	// return first item
            // An empty vector throws NullReferenceException here rather than the
            // ArgumentOutOfRangeException that at(0) would raise.
            if (_Mysize == 0)
                throw new NullReferenceException();
            return ref at(0);
        }

        public ref ILanguage back()
        {	// return last item
            int _Idx = _Mysize;
            // Like front(), an empty vector throws NullReferenceException. Otherwise the result is
            // a ref to slot _Mysize-1.
            if (_Idx == 0)
                throw new NullReferenceException();
            return ref at(_Idx - 1);
        }

        /// <summary>
        /// No range check is done. The offset is stored as given and is only validated when the
        /// iterator is later used.
        /// </summary>
        public LanguageVectorIterator make_iterator(int _Bias)
        {	// return iterator for offset
            LanguageVectorIterator _Iter = new LanguageVectorIterator();
            _Iter._Mycont = this;
            _Iter._Myoffset = _Bias;
            return _Iter;
        }

        public LanguageVectorIterator begin()
        {	// return iterator for beginning of mutable sequence
            LanguageVectorIterator _Iter = new LanguageVectorIterator();
            _Iter._Mycont = this;
            _Iter._Myoffset = 0;
            return _Iter;
        }

        public LanguageVectorIterator end()
        {	// return iterator for end of mutable sequence
            LanguageVectorIterator _Iter = new LanguageVectorIterator();
            _Iter._Mycont = this;
            // The end iterator holds the size at the time of the call. Inserting or erasing later
            // does not move it.
            _Iter._Myoffset = _Mysize;
            return _Iter;
        }

        public void reserve(int _Capacity)
        {	// determine new minimum length of allocated storage
            if (_Capacity < 0)
                throw new ArgumentOutOfRangeException();
            // reserve only ever grows the array. Asking for no more than the current capacity does
            // nothing.
            if (capacity() < _Capacity)
            {	// something to do, new capacity
                ILanguage[] _Vec = _Myarray;
                int i;

                _Myarray = new ILanguage[_Capacity];
                // Only the live prefix is copied, so spare slots of the old array are not carried
                // over.
                for (i = _Mysize; 0 <= --i; )
                    _Myarray[i] = _Vec[i];	// copy old elements
            }
        }

        public int capacity()
        {	// return maximum possible length of sequence
            return _Myarray == null ? 0 : _Myarray.Length;
        }

        public void resize(int _Newsize, ILanguage _Val)
        {	// determine new length, padding with _Val elements as needed
            if (_Newsize < 0)
                throw new ArgumentOutOfRangeException();
            int _Size = _Mysize;

            // Growing appends _Val copies at the end through insert_n. Shrinking erases the tail
            // [_Newsize, _Size). An equal size changes nothing.
            if (_Size < _Newsize)
                insert_n(_Size, _Newsize - _Size, _Val);
            else if (_Newsize < _Size)
                erase_n(_Newsize, _Size);
        }

        public virtual void resize(int _Newsize)
        {	// determine new length, padding with null elements as needed
            resize(_Newsize, (ILanguage)null);
        }

        public int size()
        {	// return actual length of sequence
            return _Mysize;
        }

        public bool empty()
        {	// test if sequence is empty
            return _Mysize == 0;
        }

        public void push_back(ILanguage _Val)
        {	// insert element at end
            insert_n(_Mysize, 1, _Val);
        }

        public void pop_back()
        {	// erase element at end
            int _Idx = _Mysize;

            // On an empty vector this calls erase_n(-1, 0), which throws
            // InvalidOperationException.
            erase_n(_Idx - 1, _Idx);
        }

        public void assign(System.Collections.IEnumerable _Right)
        {	// assign enumerated values
            // New items are appended after the existing ones, and only then is the old prefix [0,
            // _Old_end) erased. For example, [a,b] assigned [x,y,z] becomes [a,b,x,y,z] and then
            // [x,y,z].
            int _Old_end = _Mysize;

            foreach (ILanguage _Val in _Right)
            {	// insert each into sequence at end
                int _Idx = _Mysize;

                insert_n(_Idx, 1, _Val);
            }
            erase_n(0, _Old_end);	// erase original elements
        }

        public void assign(IInputIterator<ILanguage> _First, IInputIterator<ILanguage> _Last)
        {	// assign [_First, _Last)
            // When the source iterates a different container, the vector is emptied up front,
            // which makes _Old_end 0. When the source is this vector, the originals stay in place
            // while the copies are appended. They are erased only at the end, so the offsets the
            // source is reading stay valid.
            if (_First.container() != this)
                erase_n(0, _Mysize);	// erase entire sequence

            int _Idx;
            int _Old_end = _Mysize;
            if (!_First.equal_to(_Last))
                do
                {	// insert each into sequence at end
                    _Idx = _Mysize;
                    ILanguage _Val = _First.get_cref();
                    insert_n(_Idx, 1, _Val);
                    _First.next();
                }
                while (!_First.equal_to(_Last));
            erase_n(0, _Old_end);	// erase original elements
        }

        /// <summary>
        /// A negative _Count throws from insert_n only after the vector has already been emptied.
        /// </summary>
        public void assign(int _Count, ILanguage _Val)
        {	// assign _Count * _Val
            erase_n(0, _Mysize);	// erase entire sequence
            insert_n(0, _Count, _Val);	// insert _Count * _Val
        }

        public void insert(LanguageVectorIterator _Where_iter, System.Collections.IEnumerable _Right)
        {	// insert enumerated values before _Where
            LanguageVectorIterator _Where = _Where_iter;

            if (_Where._Mycont != this)
                throw new ArgumentException();

            int _Off = _Where._Myoffset;	// survives reallocation
            int _Old_end = _Mysize;
            // An offset equal to the old size is allowed and simply leaves the appended items at
            // the end.
            if (_Off < 0 || _Old_end < _Off)
                throw new InvalidOperationException();
            foreach (ILanguage _Val in _Right)
            {	// insert each at end
                int _Idx = _Mysize;
                insert_n(_Idx, 1, _Val);
            }
            // Worked example: [a,b,c] with _Off 1 and items x,y appended gives [a,b,c,x,y].
            // Reversing [1,3) gives [a,c,b,x,y]. Reversing [3,5) gives [a,c,b,y,x]. Reversing
            // [1,5) gives [a,x,y,b,c].
            reverse_n(_Off, _Old_end);	// reverse pair to move inserted elements into position
            reverse_n(_Old_end, _Mysize);
            reverse_n(_Off, _Mysize);
        }

        public void insert(LanguageVectorIterator _Where_iter,
            IInputIterator<ILanguage> _First,
            IInputIterator<ILanguage> _Last)
        {	// insert [_First, _Last) before _Where
            int _Idx, _Old_end;
            LanguageVectorIterator _Where = _Where_iter;

            if (_Where._Mycont != this)
                throw new ArgumentException();

            int _Off = _Where._Myoffset;	// survives reallocation
            _Old_end = _Mysize;
            if (_Off < 0 || _Old_end < _Off)
                throw new InvalidOperationException();
            // Items are pulled one at a time with get_cref and next until _First equals _Last. The
            // rotation below then moves them in front of _Off, exactly as the enumerable overload
            // does.
            if (!_First.equal_to(_Last))
                do
                {	// insert each at end
                    _Idx = _Mysize;
                    ILanguage _Val = _First.get_cref();
                    insert_n(_Idx, 1, _Val);
                    _First.next();
                }
                while (!_First.equal_to(_Last));
            reverse_n(_Off, _Old_end);	// reverse pair to move inserted elements into position
            reverse_n(_Old_end, _Mysize);
            reverse_n(_Off, _Mysize);
        }

        public void insert(LanguageVectorIterator _Where, int _Count, ILanguage _Val)
        {	// insert _Count * _Val before _Where
            LanguageVectorIterator _Wherei = _Where;
            if (_Wherei._Mycont != this)
                throw new ArgumentException();
            // With _Count 0, insert_n returns before any check, so an out-of-range offset is only
            // caught when _Count is positive.
            insert_n(_Wherei._Myoffset, _Count, _Val);
        }

        public LanguageVectorIterator insert(LanguageVectorIterator _Where, ILanguage _Val)
        {	// insert _Val at _Where
            LanguageVectorIterator _Wherei = _Where;
            LanguageVectorIterator _Res = new LanguageVectorIterator();

            if (_Wherei._Mycont != this)
                throw new ArgumentException();
            _Res._Mycont = this;
            // For a count of 1, insert_n returns _Where + 1 - 1, so the result points at the newly
            // inserted element.
            _Res._Myoffset = insert_n(_Wherei._Myoffset, 1, _Val);
            return _Res;
        }

        /// <summary>
        /// insert_n returns the index of the last inserted element. For example, _Where 2 and
        /// _Count 3 fill slots 2..4 and return 4. A zero count returns _Where without validating
        /// it.
        /// </summary>
        public int insert_n(int _Where, int _Count, ILanguage _Val)
        {	// insert _Count * _Val at _Where, return last
            if (_Count < 0)
                throw new ArgumentOutOfRangeException();
            else if (_Count == 0)
                return _Where;
            _Insert_space(_Where, _Count);
            for (int _Idx = 0; _Idx < _Count; ++_Idx)
                _Myarray[_Where + _Idx] = _Val;	// copy into allocated space

            _Mygen++;
            return _Where + _Count - 1;
        }

        public LanguageVectorIterator erase(LanguageVectorIterator _First, LanguageVectorIterator _Last)
        {	// erase [_First, _Last) and return following iterator
            LanguageVectorIterator _Firsti = _First;
            LanguageVectorIterator _Lasti = _Last;
            LanguageVectorIterator _Res = new LanguageVectorIterator();

            // _Last's container is checked before _First's. Either mismatch throws
            // ArgumentException before anything is erased.
            if (_Lasti._Mycont != this)
                throw new ArgumentException();
            int _Lasto = _Lasti._Myoffset;
            if (_Firsti._Mycont != this)
                throw new ArgumentException();
            _Res._Mycont = this;
            // The result holds _First's offset, which after the shift is where the element that
            // followed the erased range now sits.
            _Res._Myoffset = erase_n(_Firsti._Myoffset, _Lasto);
            return _Res;
        }

        public LanguageVectorIterator erase(LanguageVectorIterator _Where)
        {	// erase at _Where and return following iterator
            LanguageVectorIterator _Wherei = _Where;
            LanguageVectorIterator _Res = new LanguageVectorIterator();

            if (_Wherei._Mycont != this)
                throw new ArgumentException();
            int _Pos = _Wherei._Myoffset;
            _Res._Mycont = this;
            // Erasing at end() asks erase_n for [size, size+1), which fails the range check and
            // throws InvalidOperationException.
            _Res._Myoffset = erase_n(_Pos, _Pos + 1);
            return _Res;
        }

        public int erase_n(int _First, int _Last)
        {	// erase [_First, _Last), return _First
            // The caller must keep 0 <= _First <= _Last <= _Mysize. Any violation throws
            // InvalidOperationException and changes nothing.
            if (_First < 0 || _Last < _First || _Mysize < _Last)
                throw new InvalidOperationException();	// verify key values
            if (_First != _Last)
            {
                for (int i = _First; i != _Last; ++i)
                    at(i);
                int _Eos = _Mysize;
                int _Ldest = _First;	// copy smaller values ahead

                ILanguage[] _C_arr = _Myarray;
                // The tail slides left over the gap. For example, [a,b,c,d,e] with erase_n(1,3)
                // copies d and e into slots 1 and 2, and the size drops to 3.
                for (int _Next = _Last; _Next != _Eos; )
                    _Myarray[_Ldest++] = _C_arr[_Next++];
                _Mysize = _Ldest;
                _Mygen++;
            }
            return _First;
        }

        public void reverse_n(int _First, int _Last)
        {	// reverse values in [_First, _Last)
            bool _Changed = false;
            // _Last is decremented before each swap, and the loop ends when the two indexes meet
            // or cross. For [a,b,c,d] over [0,4) it swaps 0 with 3 and then 1 with 2. No bounds
            // check is made, so the range must lie inside the array.
            while (_First != _Last && _First != --_Last)
            {	// swap through midpoint, marking any change
                ILanguage[] _C_arr = _Myarray;
                ILanguage _First_arg = _C_arr[_First];
                _C_arr[_First] = _C_arr[_Last];
                _Myarray[_Last] = _First_arg;
                _Changed = true;
                ++_First;
            }
            if (_Changed)
                _Mygen++;	// something changed, bump generation number
        }

        public void clear()
        {	// erase all
            erase_n(0, _Mysize);
        }

        public void swap(LanguageVectorCore _Right)
        {	// exchange with _Right
            // Only the array and size move. Iterators keep pointing at their container object, so
            // after a swap they read the other vector's former contents. Both generations are
            // bumped.
            if (this != _Right)
            {	// different, do swap
                ILanguage[] _Myarraytmp = _Myarray;
                int _Mysizetmp = _Mysize;
                _Myarray = _Right._Myarray;
                _Right._Myarray = _Myarraytmp;
                _Mysize = _Right._Mysize;
                _Right._Mysize = _Mysizetmp;
                _Mygen++;
                _Right._Mygen++;
            }
        }

        internal int _Buy(int _Capacity)
        {	// allocate array with storage for _Capacity elements
            // The generation restarts at 0. A zero capacity leaves _Myarray untouched, which is
            // null when called from the constructors.
            _Mygen = 0;
            if (_Capacity < 0)
                throw new ArgumentOutOfRangeException();
            else if (0 < _Capacity)
            {
                _Myarray = new ILanguage[_Capacity];
            }
            return _Capacity;
        }

        internal int _Copy(ILanguage[] _Source, int _First, int _Last, int _Dest)
        {	// copy [_First, _Last) to _Dest, return end of destination sequence
            // Copies forward, element by element, from _Source into this vector's array. The
            // return value is the first destination index past the copied run.
            if (_First != _Last)
                do
                    _Myarray[_Dest++] = _Source[_First++];
                while (_First != _Last);
            return _Dest;
        }

        internal void _Copyback(int _First, int _Last, int _Dest)
        {	// copy [_First, _Last) backwards to _Dest
            if (_First != _Last)
            {	// copy backwards
                // Every element in [_First, _Last) moves right by _Delta. Walking from the high
                // end down means an overlapping shift never overwrites a value before it has been
                // copied.
                int _Delta = _Dest - _Last;

                do
                {	// copy element to neighbor
                    ILanguage[] _C_arr = _Myarray;
                    int _Preceeding = _Last - 1;
                    _C_arr[_Delta + _Preceeding] = _C_arr[_Preceeding];
                } while (--_Last != _First);
            }
        }

        internal int _Fill_n(int _First, int _Count, ILanguage _Val)
        {	// copy _Val _Count times, return past end
            // For a non-positive _Count nothing is written and _First is returned unchanged.
            if (0 < _Count)
            {	// copy _Val _Count times
                do
                    _Myarray[_First++] = _Val;
                while (0 < --_Count);
            }
            return _First;
        }

        internal int _Insert_space(int _Where, int _Count)
        {	// make room for _Count elements at _Where, return victim
            int _Capacity1 = capacity();
            // Checks run in this order: the position must be within [0, _Mysize], the count must
            // be non-negative, and _Mysize + _Count must not exceed int.MaxValue. Each failure
            // throws ArgumentOutOfRangeException before any state changes.
            if (_Where < 0 || _Mysize < _Where)
                throw new ArgumentOutOfRangeException();
            else if (_Count < 0)
                throw new ArgumentOutOfRangeException();
            else if (int.MaxValue - _Mysize < _Count)
                throw new ArgumentOutOfRangeException();
            else if (_Capacity1 < _Mysize + _Count)
            {	// reallocate
                ILanguage[] _Vec = _Myarray;
                int _Mysize_ = _Mysize;
                // The new capacity is double the old one, or 0 when doubling would overflow, and
                // is then raised to at least size+count. For example, capacity 4 and size 4 with
                // count 1 gives 8. An empty vector with capacity 0 gets exactly size+count.
                int _Capacity = int.MaxValue - _Capacity1 < _Capacity1 ?
                    0 : _Capacity1 * 2;
                if (_Capacity < _Count + _Mysize_)
                    _Capacity = _Count + _Mysize_;
                _Myarray = new ILanguage[_Capacity];
                int _Dest;
                for (_Dest = 0; _Dest != _Where; ++_Dest)
                    _Myarray[_Dest] = _Vec[_Dest];	// copy prefix
                // The suffix lands _Count slots further right. The hole [_Where, _Where+_Count) in
                // the fresh array is left for insert_n to fill.
                int _Dest2 = _Where + _Count;
                for (int i = _Where; i != _Mysize_; ++i)
                    _Myarray[_Dest2++] = _Vec[i];	// copy suffix
                _Mysize = _Dest2;
            }
            else if (_Mysize - _Where < _Count)
            {	// new stuff spills off end
                // The inserted run reaches past the old end, so the whole suffix moves directly to
                // _Where+_Count. Slots between the old end and that point are left for the caller
                // to fill.
                int _Mysize_ = _Mysize;
                int _Destptr = _Where + _Count;
                ILanguage[] _C_arr = _Myarray;
                for (int i = _Where; i != _Mysize_; ++i)
                    _Myarray[_Destptr++] = _C_arr[i];	// copy suffix
                _Mysize = _Destptr;
            }
            else
            {	// new stuff can all be assigned
                // The suffix is at least _Count long. Its last _Count elements are copied past the
                // old end, and _Copyback then shifts the rest right by _Count. For example,
                // [a,b,c,d,e] with _Where 1 and _Count 2 copies d and e to slots 5 and 6, then
                // moves c to slot 4 and b to slot 3.
                int _Oldsize = _Mysize;
                int _Destptr = _Oldsize;
                int _Sourceptr = _Oldsize - _Count;
                ILanguage[] _C_arr = _Myarray;
                for (int i = _Sourceptr; i != _Oldsize; ++i)
                    _Myarray[_Destptr++] = _C_arr[i];	// copy suffix
                _Mysize = _Destptr;
                _Copyback(_Where, _Sourceptr, _Oldsize);	// copy hole
            }
            // The generation is not changed here. insert_n bumps it after filling the gap.
            return _Where;	// where inserted stuff goes
        }

        public virtual object Clone()
        {
            // The copy constructor shares element references with this vector. LanguageVector
            // overrides Clone so that clones keep the derived type.
            return new LanguageVectorCore(this);
        }

        // ICollection declarations
        int System.Collections.ICollection.Count
        {
            get { return _Mysize; }
        }

        bool System.Collections.ICollection.IsSynchronized
        {
            get { return false; }
        }

        object System.Collections.ICollection.SyncRoot
        {	// return object for thread synchronization
            // Locking coordinates only with other code that also locks this same instance.
            get { return this; }
        }

        void System.Collections.ICollection.CopyTo(Array _Dest_arg, int _First)
        {	// copy all to _Dest
            // The destination must be castable to object[]. Elements are written from the last one
            // down, into _Dest[_First .. _First + size).
            object[] _Dest = (object[])_Dest_arg;
            for (int i = _Mysize; 0 <= --i; )
                _Dest[i + _First] = at(i);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {	// return interface enumerator
            return new VectorEnumerator<ILanguage>(this, 0);
        }

        // ISequence declarations
        uint IVector<ILanguage>.get_generation() { return _Mygen; }

        bool IRandomAccessContainer<ILanguage>.valid_bias(int _Bias) { return valid_bias(_Bias); }

        ref ILanguage IVector<ILanguage>.at(int _Pos) { return ref at(_Pos); }

        /// <summary>
        /// Bypasses the public at_bias and calls at() directly, which has the same effect.
        /// </summary>
        ref ILanguage IRandomAccessContainer<ILanguage>.at_bias(int _Bias) { return ref at(_Bias); }

        ref ILanguage IVector<ILanguage>.front() { return ref front(); }

        ref ILanguage IVector<ILanguage>.back() { return ref back(); }

        void IVector<ILanguage>.begin(ref ContainerRandomAccessIterator<ILanguage> _Iter)
        {
            LanguageVectorIterator _Res = begin();
            // The public begin() iterator is converted into the caller's ref parameter through
            // op_Implicit.
            _Res.op_Implicit(ref _Iter);
        }

        void IVector<ILanguage>.end(ref ContainerRandomAccessIterator<ILanguage> _Iter)
        {
            LanguageVectorIterator _Res = end();
            _Res.op_Implicit(ref _Iter);
        }

        void IVector<ILanguage>.rbegin(ref ReverseRandomAccessIterator<ILanguage> _Iter)
        {
            // The reverse range wraps end() as its start and begin() as its finish.
            _Iter = new ReverseRandomAccessIterator<ILanguage>((IRandomAccessIterator<ILanguage>)end());
        }

        void IVector<ILanguage>.rend(ref ReverseRandomAccessIterator<ILanguage> _Iter)
        {
            _Iter = new ReverseRandomAccessIterator<ILanguage>((IRandomAccessIterator<ILanguage>)begin());
        }

        // IVector declarations
        void IVector<ILanguage>.reserve(int _Capacity) { reserve(_Capacity); }

        int IVector<ILanguage>.capacity() { return capacity(); }

        void IVector<ILanguage>.resize(int _Newsize, ILanguage _Val) { resize(_Newsize, _Val); }

        void IVector<ILanguage>.resize(int _Newsize) { resize(_Newsize); }

        int IVector<ILanguage>.size() { return _Mysize; }

        bool IVector<ILanguage>.empty() { return _Mysize == 0; }

        /// <summary>
        /// This does the same work as the public push_back, done inline.
        /// </summary>
        void IVector<ILanguage>.push_back(ILanguage _Val) { insert_n(_Mysize, 1, _Val); }

        void IVector<ILanguage>.pop_back() { pop_back(); }

        void IVector<ILanguage>.assign(System.Collections.IEnumerable _Right) { assign(_Right); }

        void IVector<ILanguage>.assign(IInputIterator<ILanguage> _First, IInputIterator<ILanguage> _Last) { assign(_First, _Last); }

        /// <summary>
        /// Same as the public assign(count, value): empty the vector, then insert _Count copies at
        /// 0.
        /// </summary>
        void IVector<ILanguage>.assign(int _Count, ILanguage _Val) { erase_n(0, _Mysize); insert_n(0, _Count, _Val); }

        void IVector<ILanguage>.insert(ContainerRandomAccessIterator<ILanguage> _Where_iter, System.Collections.IEnumerable _Right)
        {
            LanguageVectorIterator _Where = new LanguageVectorIterator(_Where_iter); insert(_Where, _Right);
        }

        void IVector<ILanguage>.insert(ContainerRandomAccessIterator<ILanguage> _Where_iter,
            IInputIterator<ILanguage> _First, IInputIterator<ILanguage> _Last)
        {
            LanguageVectorIterator _Where = new LanguageVectorIterator(_Where_iter); insert(_Where, _First, _Last);
        }

        void IVector<ILanguage>.insert(ContainerRandomAccessIterator<ILanguage> _Where,
            int _Count, ILanguage _Val)
        {
            // The incoming iterator is wrapped and checked for ownership before its offset is
            // passed to insert_n.
            LanguageVectorIterator _Wherei = new LanguageVectorIterator(_Where); if (_Wherei._Mycont != this) throw new ArgumentException();
            insert_n(_Wherei._Myoffset, _Count, _Val);
        }

        void IVector<ILanguage>.insert(
            ref ContainerRandomAccessIterator<ILanguage> _Result, ContainerRandomAccessIterator<ILanguage> _Where, ILanguage _Val)
        {
            LanguageVectorIterator _Wherei = new LanguageVectorIterator(_Where); LanguageVectorIterator _Res = insert(_Wherei, _Val); _Res.op_Implicit(ref _Result);
        }

        void IVector<ILanguage>.erase(ref ContainerRandomAccessIterator<ILanguage> _Result, ContainerRandomAccessIterator<ILanguage> _First, ContainerRandomAccessIterator<ILanguage> _Last)
        {
            // Both iterators are wrapped and passed to erase. The result iterator goes back
            // through the ref parameter.
            LanguageVectorIterator _Lasti = new LanguageVectorIterator(_Last); LanguageVectorIterator _Firsti = new LanguageVectorIterator(_First); LanguageVectorIterator _Res = erase(_Firsti, _Lasti); _Res.op_Implicit(ref _Result);
        }

        void IVector<ILanguage>.erase(ref ContainerRandomAccessIterator<ILanguage> _Result, ContainerRandomAccessIterator<ILanguage> _Where)
        {
            LanguageVectorIterator _Wherei = new LanguageVectorIterator(_Where); LanguageVectorIterator _Res = erase(_Wherei); _Res.op_Implicit(ref _Result);
        }

        void IVector<ILanguage>.clear() { erase_n(0, _Mysize); }

        /// <summary>
        /// The argument is cast to LanguageVectorCore, so any other IVector implementation throws
        /// InvalidCastException.
        /// </summary>
        void IVector<ILanguage>.swap(IVector<ILanguage> _Right) { swap((LanguageVectorCore)_Right); }

        protected virtual void Dispose(bool disposing)
        {	// release the buffer
            // Only an explicit Dispose releases the buffer. A call with disposing false does
            // nothing.
            if (disposing)
                ReleaseBuffer();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Public static and writable. Its initial value is int.MaxValue, the same limit
        /// _Insert_space checks against directly.
        /// </summary>
        public static int _Maxsize = System.Int32.MaxValue;
    }

    /// <summary>
    /// Adds generic ICollection and IList support. The IList indexer is satisfied by the inherited
    /// public virtual this[int].
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    internal class LanguageCollection2
        : LanguageVectorCore
        , System.Collections.Generic.ICollection<ILanguage>
        , System.Collections.Generic.IEnumerable<ILanguage>
        , System.Collections.Generic.IList<ILanguage>
    {
        public LanguageCollection2(int _Count)
            : base(_Count)
        {	// construct from specified count
        }

        /// <summary>
        /// The cast picks the base copy constructor, so the elements are copied by the core's
        /// backward loop.
        /// </summary>
        public LanguageCollection2(LanguageCollection2 _Right)
            : base((LanguageVectorCore)_Right)
        {	// construct by copying right
        }

        // IList declarations
        int System.Collections.Generic.ICollection<ILanguage>.Count
        {
            get { return _Mysize; }
        }

        bool System.Collections.Generic.ICollection<ILanguage>.IsReadOnly
        {
            get { return false; }
        }

        void System.Collections.Generic.ICollection<ILanguage>.CopyTo(ILanguage[] _Dest, int _First)
        {	// copy [_First, ...) to _Dest
            // Like the non-generic CopyTo, this fills _Dest from index _First onward, writing the
            // last element first.
            for (int i = _Mysize; 0 <= --i; )
                _Dest[i + _First] = at(i);
        }

        System.Collections.Generic.IEnumerator<ILanguage> System.Collections.Generic.IEnumerable<ILanguage>.GetEnumerator()
        {	// return strongly-typed enumerator
            return new VectorEnumerator<ILanguage>(this, 0);
        }

        /// <summary>
        /// Add appends at the current size, just as push_back does.
        /// </summary>
        void System.Collections.Generic.ICollection<ILanguage>.Add(ILanguage _Val) { insert_n(_Mysize, 1, _Val); }

        void System.Collections.Generic.ICollection<ILanguage>.Clear() { erase_n(0, _Mysize); }

        /// <summary>
        /// Compares with Equals, so a null argument matches null entries; IndexOf compares
        /// references.
        /// </summary>
        bool System.Collections.Generic.ICollection<ILanguage>.Contains(ILanguage _Val)
        {	// determine if sequence contains _Val
            // A linear scan from index 0. It stops at the first match.
            for (int _Idx = 0; _Idx != _Mysize; ++_Idx)
                if (Equals(_Val, at(_Idx)))
                    return true;
            return false;
        }

        bool System.Collections.Generic.ICollection<ILanguage>.Remove(ILanguage _Val)
        {	// erase first _Val
            // Only the first element that compares Equal is erased, and later duplicates stay.
            // erase_n shifts the tail left by one.
            for (int _Idx = 0; _Idx != _Mysize; ++_Idx)
                if (Equals(_Val, at(_Idx)))
                {	// erase and return
                    erase_n(_Idx, _Idx + 1);
                    return true;
                }
            return false;
        }

        int System.Collections.Generic.IList<ILanguage>.IndexOf(ILanguage _Val)
        {	// return index of first _Val
            // Because this compares identities, an element that is Equal to _Val but a distinct
            // object is missed. In that case IndexOf returns -1 while Contains returns true.
            for (int _Idx = 0; _Idx < _Mysize; ++_Idx)
                if ((object)at(_Idx) == (object)_Val)	// compare references
                    return _Idx;
            return -1;
        }

        void System.Collections.Generic.IList<ILanguage>.Insert(int _Idx, ILanguage _Val)
        {	// insert _Val before index _Idx
            // _Idx may equal Count, which appends. A larger or negative index throws
            // ArgumentOutOfRangeException from _Insert_space.
            insert_n(_Idx, 1, _Val);
        }

        void System.Collections.Generic.IList<ILanguage>.RemoveAt(int _Idx)
        {	// erase element at _Idx
            // A bad index throws InvalidOperationException from erase_n rather than the
            // ArgumentOutOfRangeException IList callers may expect.
            erase_n(_Idx, _Idx + 1);
        }
    }

    /// <summary>
    /// Adds only constructors that forward to LanguageCollection2.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    internal class LanguageCollectionBase
        : LanguageCollection2
    {
        public LanguageCollectionBase(int _Count)
            : base(_Count)
        {	// construct from specified count
        }

        public LanguageCollectionBase(LanguageCollectionBase _Right)
            : base((LanguageCollection2)_Right)
        {	// construct by copying right
        }
    }
}

namespace cliext
{
    /// <summary>
    /// Public-facing vector type. It inherits all behavior and overrides only Clone.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    internal class LanguageVector
        : cliext.impl.LanguageCollectionBase
    {
        public LanguageVector(int _Count)
            : base(_Count)
        {	// construct from specified count
        }

        public LanguageVector(LanguageVector _Right)
            : base((cliext.impl.LanguageCollectionBase)_Right)
        {	// construct by copying right
        }

        /// <summary>
        /// Returns a LanguageVector rather than the core type, so cloned instances keep the derived
        /// type and its interfaces.
        /// </summary>
        public override object Clone() { return new LanguageVector(this); }
    }
}
