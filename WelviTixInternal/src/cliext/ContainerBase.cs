using System.Collections;
using Microsoft.VisualC.StlClr;

namespace cliext
{
	/// <summary>
	/// The mapped value of CloneableIntMap; it is only passed through.
	/// </summary>
	internal class CloneableTable
		{
		}

namespace impl
{
	/// <summary>
	/// The node list of a ContainerBase; begin() gives the map's own iterator.
	/// </summary>
	internal class NodeList2 : NodeList<int, CloneableTable>
		{
		public NodeList2(HashTableTraits _Traits)
			: base((_Left, _Right) => !_Traits.comp(_Right, _Left))
			{	// the hash traits compare less-or-equal; the list wants strictly less
			}

		public MapIterator begin()
			{
			return (new MapIterator(_Myhead._Next));
			}
		}

	/// <summary>
	/// Hash map storage of int keys and CloneableTable values, one node per key; a lookup of an
	/// absent key gives the head.
	/// </summary>
	internal class ContainerBase : HashTableTraits, IEnumerable
		{
		public ContainerBase()
			{	// construct empty container
			_Mylist = new NodeList2(this);
			}

		public ContainerBase(ContainerBase _Right)
			: base(_Right.comp, _Right.hash_fun)
			{	// construct by copying _Right
			_Mylist = new NodeList2(this);
			_Mylist.insert_copies(_Right._Mylist);
			}

		public void insert_node(ref GenericPair<ListNode2, bool> _Where, GenericPair<int, CloneableTable> _Val, ListNode2 _Hint)
			{	// find or insert; an existing key keeps its value
			_Where = _Mylist.insert_node(_Val);
			}

		public ListNode2 front_node()
			{
			return (_Mylist._Myhead._Next);
			}

		public ListNode2 lower_bound_node(int _Key)
			{	// the node holding _Key, or the head
			return (_Mylist.find(_Key));
			}

		public int erase(int _Key)
			{
			return (_Mylist.erase(_Key));
			}

		public void erase_node(ListNode2 _Where)
			{
			_Mylist.erase_node(_Where);
			}

		public int count(int _Key)
			{
			return (_Mylist.count(_Key));
			}

		public MapIterator end()
			{
			return (new MapIterator(_Mylist._Myhead));
			}

		public void clear()
			{
			_Mylist.clear();
			}

		public virtual object Clone()
			{
			return (new ContainerBase(this));
			}

		IEnumerator IEnumerable.GetEnumerator()
			{
			return (new HashEnumerator<int, GenericPair<int, CloneableTable>>(front_node()));
			}

		// data members
		internal NodeList2 _Mylist;
		}
}
}
