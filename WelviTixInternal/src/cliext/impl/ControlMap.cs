/*
 * Implements a map from Context keys to IControl values on top of MapStorageBase, whose node list
 * (_Mylist, with head sentinel _Myhead) and insert_node, erase, count and lower_bound_node helpers
 * are shared by every view here. ControlDictionaryBase exposes the storage as an IDictionary and
 * as a collection of KeyValuePair. ControlPairCollectionBase adds the same collection view over
 * GenericPair, plus an insert that returns an iterator, and ControlMap adds cloning. Two
 * bidirectional iterator structs each wrap one node and step with next_node and prev_node.
 * Comparing two iterators only works when both belong to the same container.
 */
namespace cliext.impl {

using System;
using System.Collections.Generic;
using WelviTix;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

/// <summary>
/// Represents a sorted map of controls by context with dictionary access.
/// </summary>
internal class ControlDictionaryBase
    : MapStorageBase,
    IDictionary<Context, IControl> {

    /// <summary>
    /// Copy constructor. Whatever copying happens is done by the MapStorageBase constructor, and
    /// ControlMap.Clone reaches it through this chain.
    /// </summary>
    public ControlDictionaryBase(ControlDictionaryBase _Right)
        : base(_Right) {
    }

    public ControlDictionaryBase() {
    }

    #region IDictionary<Context, IControl> Members

    /// <summary>
    /// Both accessors call insert_node with a pair that holds only the key, then use the node
    /// returned in _Ans.first. Reading a key therefore goes through the same insertion call as
    /// writing one, not through count or lower_bound_node.
    /// </summary>
    public virtual IControl this[Context _Key]
    {  // return reference to mapped value of element at _Key
        get
        {    // find element matching _Key
            GenericPair<ControlNode, bool> _Ans = null;
            insert_node(ref _Ans, new GenericPair<Context, IControl>(_Key), null);
            return (_Ans.first._Value.second);
        }

        set
        {    // insert a new element
            GenericPair<ControlNode, bool> _Ans = null;
            insert_node(ref _Ans, new GenericPair<Context, IControl>(_Key), null);
            // The value is stored by writing the second field of whichever node insert_node
            // returned, not by passing the value to insert_node.
            _Ans.first._Value.second = value;
        }
    }

    /// <summary>
    /// Builds a new List snapshot by walking from begin() to end(). Later changes to the map do not
    /// show in it, and editing the list does not change the map.
    /// </summary>
    ICollection<Context> IDictionary<Context, IControl>.Keys {   // return collection of keys
        get {
            List<Context> _Keys = new List<Context>();
            ControlMapIterator _Where = _Mylist.begin();
            while (_Where != end()) {
                _Keys.Add(_Where._Mynode._Value.first);
                ++_Where;
            }
            return (_Keys);
        }
    }

    /// <summary>
    /// Uses the same traversal order as Keys, so Keys[i] and Values[i] come from the same node when
    /// both are taken without changes in between.
    /// </summary>
    ICollection<IControl> IDictionary<Context, IControl>.Values {    // return collection of mapped values
        get {
            List<IControl> _Vals = new List<IControl>();
            ControlMapIterator _Where = _Mylist.begin();
            while (_Where != end()) {
                _Vals.Add(_Where._Mynode._Value.second);
                ++_Where;
            }
            return (_Vals);
        }
    }

    bool IDictionary<Context, IControl>.ContainsKey(Context _Keyval) {
        return (count(_Keyval) != 0);
    }

    /// <summary>
    /// The node from lower_bound_node is used only when it is not end() and count reports at least
    /// one match. Otherwise _Mappedval is set to null and the result is false.
    /// </summary>
    bool IDictionary<Context, IControl>.TryGetValue(Context _Keyval, out IControl _Mappedval) {
        // find some element that matches _Keyval and return value
        ControlMapIterator _Where;
        _Where._Mynode = lower_bound_node(_Keyval);
        if (_Where == end() || count(_Keyval) == 0) {
            _Mappedval = null;
            return false;
        } else {
            _Mappedval = _Where._Mynode._Value.second;
            return true;
        }
    }

    /// <summary>
    /// Key and value go into insert_node together, and the result left in _Ans is discarded. The
    /// caller learns nothing about whether an element was added.
    /// </summary>
    void IDictionary<Context, IControl>.Add(Context _Keyval, IControl _Mappedval) {
        GenericPair<ControlNode, bool> _Ans = null;
        insert_node(ref _Ans, new GenericPair<Context, IControl>(_Keyval, _Mappedval), null);
    }

    /// <summary>
    /// Returns true exactly when erase reports a nonzero count.
    /// </summary>
    bool IDictionary<Context, IControl>.Remove(Context _Keyval) {
        return (erase(_Keyval) != 0);
    }
    #endregion

    #region ICollection<KeyValuePair<Context, IControl>> Members
    /// <summary>
    /// Reads the stored size field instead of counting nodes.
    /// </summary>
    int ICollection<KeyValuePair<Context, IControl>>.Count
    {  // return length of sequence
        get
        {
            return (_Mylist._Mysize);
        }
    }

    bool ICollection<KeyValuePair<Context, IControl>>.IsReadOnly
    {    // return whether read-only
        get
        {
            return (false);
        }
    }

    /// <summary>
    /// Same insertion path as IDictionary.Add, after unpacking the KeyValuePair into a GenericPair.
    /// </summary>
    void ICollection<KeyValuePair<Context, IControl>>.Add(KeyValuePair<Context, IControl> _Kvpair) {
        GenericPair<ControlNode, bool> _Ans = null;
        insert_node(ref _Ans, new GenericPair<Context, IControl>(_Kvpair.Key, _Kvpair.Value), null);
    }

    void ICollection<KeyValuePair<Context, IControl>>.Clear() {    // erase all
        clear();
    }

    /// <summary>
    /// Linear scan from front_node back around to the head sentinel, comparing whole pairs with
    /// GenericPair.Equals. Its cost grows with the number of elements.
    /// </summary>
    bool ICollection<KeyValuePair<Context, IControl>>.Contains(KeyValuePair<Context, IControl> _Kvpair) {
        GenericPair<Context, IControl> _Pair = new GenericPair<Context, IControl>(_Kvpair.Key, _Kvpair.Value);
        ControlNode _Pnext = front_node();    // start at head, search list
        for (; _Pnext != _Mylist._Myhead; _Pnext = _Pnext.next_node()) {
            if (_Pair.Equals(_Pnext._Value)) {    // found matched element
                return (true);
            }
        }
        return (false);
    }

    /// <summary>
    /// Linear scan in which a node is erased only when both key and value match by Equals. Only the
    /// first such node is removed before returning.
    /// </summary>
    bool ICollection<KeyValuePair<Context, IControl>>.Remove(KeyValuePair<Context, IControl> _Kvpair) {
        ControlNode _Pnext = front_node();    // start at head, search list
        for (; _Pnext != _Mylist._Myhead; _Pnext = _Pnext.next_node()) {
            if (_Kvpair.Key.Equals(_Pnext._Value.first)) {    // found matched element
                if (_Kvpair.Value.Equals(_Pnext._Value.second)) {    // found right element, erase it and return
                    erase_node(_Pnext);
                    return (true);
                }
            }
        }
        return (false);
    }

    /// <summary>
    /// Walks backward from the head sentinel, so the last node lands at _First + size - 1 and the
    /// front node at _First. Example: with size 3 and _First 2, the last node goes to slot 4, the
    /// middle one to slot 3 and the front one to slot 2.
    /// </summary>
    void ICollection<KeyValuePair<Context, IControl>>.CopyTo(KeyValuePair<Context, IControl>[] _Dest, int _First) {
        ControlNode _Pnext = _Mylist._Myhead;
        // copy to smallest array element first
        for (int _Idx = _Mylist._Mysize - 1; 0 <= _Idx; --_Idx) {
            _Pnext = _Pnext.prev_node();
            _Dest[_Idx + _First] = new KeyValuePair<Context, IControl>(_Pnext._Value.first, _Pnext._Value.second);
        }
    }

    #endregion

    #region IEnumerable<KeyValuePair<Context, IControl>> Members
    /// <summary>
    /// Enumeration starts at front_node, and ControlEnumerator is handed only that node.
    /// </summary>
    IEnumerator<KeyValuePair<Context, IControl>> IEnumerable<KeyValuePair<Context, IControl>>.GetEnumerator() {
        return (new ControlEnumerator(front_node()));
    }

    #endregion
}

/// <summary>
/// Represents a sorted map of controls by context with access as a collection of pairs.
/// </summary>
[System.Reflection.DefaultMember("Item")]
internal class ControlPairCollectionBase
    : ControlDictionaryBase,
    ICollection<GenericPair<Context, IControl>>,
    IEnumerable<GenericPair<Context, IControl>> {

    public ControlPairCollectionBase(ControlPairCollectionBase _Right)
        : base(_Right) {
    }

    public ControlPairCollectionBase() {
    }

    #region IMap Wrapper
    /// <summary>
    /// Adapts insert_node for iterator callers. The node in _Tmp.first is wrapped in a
    /// ControlMapIterator, and the bool in _Tmp.second is passed through unchanged in _Ans.
    /// </summary>
    public void insert(ref GenericPair<ControlMapIterator, bool> _Ans,
        GenericPair<Context, IControl> _Val) {
        GenericPair<ControlNode, bool> _Tmp = null;
        insert_node(ref _Tmp, _Val, null);
        ControlMapIterator _X0;
        _X0._Mynode = _Tmp.first;
        _Ans = new GenericPair<ControlMapIterator, bool>(_X0, _Tmp.second);
    }
    #endregion

    #region ICollection<GenericPair<Context, IControl>> Members

    /// <summary>
    /// Reads the same size field as the KeyValuePair view, so both Count properties always agree.
    /// </summary>
    int ICollection<GenericPair<Context, IControl>>.Count
    {  // return length of sequence
        get
        {
            return (_Mylist._Mysize);
        }
    }

    bool ICollection<GenericPair<Context, IControl>>.IsReadOnly
    {    // return whether read-only
        get
        {
            return (false);
        }
    }

    /// <summary>
    /// Same backward walk as the KeyValuePair CopyTo, but it stores each node's GenericPair object
    /// itself rather than a new pair. The array therefore shares those pair objects with the map.
    /// </summary>
    void ICollection<GenericPair<Context, IControl>>.CopyTo(GenericPair<Context, IControl>[] _Dest, int _First) {
        ControlNode _Pnext = _Mylist._Myhead;
        // copy to smallest array element first
        for (int _Idx = _Mylist._Mysize - 1; 0 <= _Idx; --_Idx) {
            _Pnext = _Pnext.prev_node();
            _Dest[_Idx + _First] = _Pnext._Value;
        }
    }

    /// <summary>
    /// Passes _Val straight to insert_node without building a new pair.
    /// </summary>
    void ICollection<GenericPair<Context, IControl>>.Add(GenericPair<Context, IControl> _Val) {
        GenericPair<ControlNode, bool> _Ans = null;
        insert_node(ref _Ans, _Val, null);
    }

    void ICollection<GenericPair<Context, IControl>>.Clear() {    // erase all
        clear();
    }

    /// <summary>
    /// Linear scan comparing whole pairs with _Val.Equals until the head sentinel is reached again.
    /// </summary>
    bool ICollection<GenericPair<Context, IControl>>.Contains(GenericPair<Context, IControl> _Val) {
        ControlNode _Pnext = front_node();    // start at head, search list
        for (; _Pnext != _Mylist._Myhead; _Pnext = _Pnext.next_node()) {
            if (_Val.Equals(_Pnext._Value)) {    // found matched element
                return (true);
            }
        }
        return (false);
    }

    /// <summary>
    /// Removes only the first node whose key and value both match by Equals, then stops.
    /// </summary>
    bool ICollection<GenericPair<Context, IControl>>.Remove(GenericPair<Context, IControl> _Val) {
        ControlNode _Pnext = front_node();    // start at head, search list
        for (; _Pnext != _Mylist._Myhead; _Pnext = _Pnext.next_node()) {
            if (_Val.first.Equals(_Pnext._Value.first)) {    // found matched element
                if (_Val.second.Equals(_Pnext._Value.second)) {    // found right element, erase it and return
                    erase_node(_Pnext);
                    return (true);
                }
            }
        }
        return (false);
    }
    #endregion

    #region IEnumerable<GenericPair<Context, IControl>> Members

    /// <summary>
    /// Enumeration again starts at front_node, here through a HashEnumerator over the GenericPair
    /// element type.
    /// </summary>
    IEnumerator<GenericPair<Context, IControl>> IEnumerable<GenericPair<Context, IControl>>.GetEnumerator()
    {
        return (new HashEnumerator<Context, GenericPair<Context, IControl>>(front_node()));
    }

    #endregion
}

/// <summary>
/// Represents a sorted map of controls by context.
/// </summary>
[System.Reflection.DefaultMember("Item")]
internal class ControlMapImpl
    : ControlPairCollectionBase {

    public ControlMapImpl(ControlMapImpl _Right)
        : base(_Right) {
    }

    public ControlMapImpl() {
    }

    /// <summary>
    /// Factory that pairs a key with its mapped value in the GenericPair form the insert methods
    /// accept.
    /// </summary>
    public static GenericPair<Context, IControl> make_value(Context _Key, IControl _Mapped) {
        return (new GenericPair<Context, IControl>(_Key, _Mapped));
    }
}
}

namespace cliext {

using System;
using WelviTix;
using cliext.impl;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

/// <summary>
/// Represents a sorted map of controls by context.
/// </summary>
[System.Reflection.DefaultMember("Item")]
internal class ControlMap
    : ControlMapImpl {

    public ControlMap(ControlMap _Right)
        : base(_Right) {
    }

    public ControlMap() {
    }

    #region ICloneable Members

    /// <summary>
    /// Overridden so that a clone is a ControlMap, built through the copy-constructor chain down to
    /// MapStorageBase.
    /// </summary>
    public override object Clone() {
        return (new ControlMap(this));
    }
    #endregion
}

/// <summary>
/// Represents a bidirectional iterator on a map of control maps keyed by number.
/// </summary>
internal struct ControlMapIntIterator
    : IBidirectionalIterator<GenericPair<int, ControlMap>> {
    /// <summary>
    /// The wrapped node. When it is null, container() is null, so valid() is false and equal_to
    /// throws.
    /// </summary>
    internal IntMapNode _Mynode;

    public ControlMapIntIterator(IntMapNode _Node) {
        _Mynode = _Node;
    }

    #region public functions

    /// <summary>
    /// Bias is always 0, and equal_to requires the other iterator's bias to be 0 as well.
    /// </summary>
    public int get_bias() {
        return 0;
    }

    public object get_node() {
        return (_Mynode);
    }

    public bool valid() {
        return (container() != null);
    }

    public object container() {
        return (_Mynode == null ? null : _Mynode.container());
    }

    /// <summary>
    /// Stepping has no end check. A null node throws NullReferenceException here and in prev.
    /// </summary>
    public void next() {
        _Mynode = _Mynode.next_node();
    }

    /// <summary>
    /// Nodes are compared by reference only when both iterators report the same non-null container.
    /// Otherwise ArgumentException is thrown, including when this iterator holds no node.
    /// </summary>
    public bool equal_to(IInputIterator<GenericPair<int, ControlMap>> _Right) {
        if (container() != null && container() == _Right.container()) {
            return (0 == _Right.get_bias() && _Mynode == _Right.get_node());
        } else {
            throw (new ArgumentException());
        }
    }

    public ref GenericPair<int, ControlMap> get_cref() {
        return ref _Mynode._Value;
    }

    public void prev() {
        _Mynode = _Mynode.prev_node();
    }
    #endregion

    #region BaseIterator Members
    int IBaseIterator<GenericPair<int, ControlMap>>.get_bias() {
        return 0;
    }

    object IBaseIterator<GenericPair<int, ControlMap>>.get_node() {
        return _Mynode;
    }

    bool IBaseIterator<GenericPair<int, ControlMap>>.valid() {
        return container() != null;
    }

    object IBaseIterator<GenericPair<int, ControlMap>>.container() {
        return (container());
    }

    void IBaseIterator<GenericPair<int, ControlMap>>.next() {
        _Mynode = _Mynode.next_node();
    }
    #endregion

    #region IInputIterator<GenericPair<int, ControlMap>> Members

    bool IInputIterator<GenericPair<int, ControlMap>>.equal_to(IInputIterator<GenericPair<int, ControlMap>> _Right)
    {
        return this.equal_to(_Right);
    }

    ref GenericPair<int, ControlMap> IInputIterator<GenericPair<int, ControlMap>>.get_cref() {
        return ref _Mynode._Value;
    }

    #endregion

    #region IOutputIterator<GenericPair<int, ControlMap>> Members

    /// <summary>
    /// Through the output-iterator interface this iterator is read-only: asking for a writable
    /// reference always throws InvalidOperationException, while get_cref still returns a ref.
    /// </summary>
    ref GenericPair<int, ControlMap> IOutputIterator<GenericPair<int, ControlMap>>.get_ref()
    {    // in error, report error
        throw (new InvalidOperationException());
    }
    #endregion

    #region IBidirectionalIterator<GenericPair<int, ControlMap>> Members

    void IBidirectionalIterator<GenericPair<int, ControlMap>>.prev() {
        _Mynode = _Mynode.prev_node();
    }
    #endregion
}

/// <summary>
/// Represents a bidirectional iterator on a sorted map of controls by context.
/// </summary>
internal struct ControlMapIterator
    : IBidirectionalIterator<GenericPair<Context, IControl>> {
    /// <summary>
    /// The wrapped node. Every member reads or replaces only this field.
    /// </summary>
    internal ControlNode _Mynode;

    /// <summary>
    /// Casts get_node() to ControlNode, so an iterator over any other node type throws
    /// InvalidCastException.
    /// </summary>
    public ControlMapIterator(ContainerBidirectionalIterator<GenericPair<Context, IControl>> _Right) {
        _Mynode = (ControlNode)_Right.get_node();
    }

    public ControlMapIterator(ControlNode _Node) {
        _Mynode = _Node;
    }

    /// <summary>
    /// Converts to the generic container iterator by casting the node to INode, which requires
    /// ControlNode to implement that interface.
    /// </summary>
    public static implicit operator ContainerBidirectionalIterator<GenericPair<Context, IControl>>(ControlMapIterator _Left) {
        return new ContainerBidirectionalIterator<GenericPair<Context, IControl>>((INode<GenericPair<Context, IControl>>)_Left._Mynode);
    }

    #region public functions

    public int get_bias() {
        return 0;
    }

    public object get_node() {
        return (_Mynode);
    }

    public bool valid() {
        return (container() != null);
    }

    public object container() {
        return (_Mynode == null ? null : _Mynode.container());
    }

    public void next() {
        _Mynode = _Mynode.next_node();
    }

    /// <summary>
    /// Same container rule as the other overload, but it compares nodes directly without consulting
    /// a bias. A default iterator with a null node throws rather than returning false.
    /// </summary>
    public bool equal_to(ref ControlMapIterator _Right) {
        if (container() != null && container() == _Right.container()) {
            return (_Mynode == _Right._Mynode);
        } else {
            throw (new ArgumentException());
        }
    }

    public bool equal_to(IInputIterator<GenericPair<Context, IControl>> _Right) {
        if (container() != null && container() == _Right.container()) {
            return (0 == _Right.get_bias() && _Mynode == _Right.get_node());
        } else {
            throw (new ArgumentException());
        }
    }

    public ref GenericPair<Context, IControl> get_cref() {
        return ref _Mynode._Value;
    }

    /// <summary>
    /// Unlike ControlMapIntIterator, a writable reference is given out here and through
    /// IOutputIterator, so callers can replace the stored pair.
    /// </summary>
    public ref GenericPair<Context, IControl> get_ref() {
        return ref _Mynode._Value;
    }

    public void prev() {
        _Mynode = _Mynode.prev_node();
    }

    /// <summary>
    /// Static member-selection helper returning a reference to the pair of the node _Left points
    /// at.
    /// </summary>
    public static ref GenericPair<Context, IControl> op_MemberSelection(ref ControlMapIterator _Left) {
        return ref _Left._Mynode._Value;
    }

    /// <summary>
    /// The struct arrives by value, so the operator advances a copy and returns it. ++_Where works
    /// because C# assigns that result back to the variable.
    /// </summary>
    public static ControlMapIterator operator ++(ControlMapIterator _Left) {    // preincrement
        _Left._Mynode = _Left._Mynode.next_node();
        return (_Left);
    }

    /// <summary>
    /// Both == and != delegate to equal_to, so comparing iterators from different maps throws
    /// ArgumentException instead of yielding a bool.
    /// </summary>
    public static bool operator ==(ControlMapIterator _Left, ControlMapIterator _Right) {
        return (_Left.equal_to(ref _Right));
    }

    public static bool operator !=(ControlMapIterator _Left, ControlMapIterator _Right) {
        return (!_Left.equal_to(ref _Right));
    }

    /// <summary>
    /// Predecrement mirrors ++ by stepping the copy to prev_node and returning it.
    /// </summary>
    public static ControlMapIterator operator --(ControlMapIterator _Left) {    // predecrement
        _Left._Mynode = _Left._Mynode.prev_node();
        return (_Left);
    }
    #endregion

    #region BaseIterator Members
    int IBaseIterator<GenericPair<Context, IControl>>.get_bias() {
        return 0;
    }

    object IBaseIterator<GenericPair<Context, IControl>>.get_node() {
        return _Mynode;
    }

    bool IBaseIterator<GenericPair<Context, IControl>>.valid() {
        return container() != null;
    }

    object IBaseIterator<GenericPair<Context, IControl>>.container() {
        return (container());
    }

    void IBaseIterator<GenericPair<Context, IControl>>.next() {
        _Mynode = _Mynode.next_node();
    }
    #endregion

    #region IInputIterator<GenericPair<Context, IControl>> Members

    bool IInputIterator<GenericPair<Context, IControl>>.equal_to(IInputIterator<GenericPair<Context, IControl>> _Right)
    {
        return this.equal_to(_Right);
    }

    ref GenericPair<Context, IControl> IInputIterator<GenericPair<Context, IControl>>.get_cref()
    {
        return ref _Mynode._Value;
    }

    #endregion

    #region IOutputIterator<GenericPair<Context, IControl>> Members

    ref GenericPair<Context, IControl> IOutputIterator<GenericPair<Context, IControl>>.get_ref()
    {
        return ref _Mynode._Value;
    }

    #endregion

    #region IBidirectionalIterator<GenericPair<Context, IControl>> Members

    void IBidirectionalIterator<GenericPair<Context, IControl>>.prev() {
        _Mynode = _Mynode.prev_node();
    }
    #endregion
}
}
