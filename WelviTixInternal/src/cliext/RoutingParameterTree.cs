using System.Collections;
using Microsoft.VisualC.StlClr;
using WelviTix;

namespace cliext
{
namespace impl
{
	/// <summary>
	/// Position in a RoutingParameterTree.
	/// </summary>
	internal struct ParameterTreeIterator
		{
		public ParameterTreeIterator(ParameterTreeNode _Node)
			{
			_Mynode = _Node;
			}

		internal ParameterTreeNode _Mynode;
		}

	/// <summary>
	/// Map storage of parameter names and parameters, in the order of the comparator (Module1.StringOrdinalLess
	/// by default), one node per name; find of an absent name gives the head.
	/// </summary>
	internal class RoutingParameterTree : PairMapComparer, IEnumerable
		{
		public RoutingParameterTree()
			{	// construct empty tree
			_Mylist = new NodeList<string, IRoutingActionParameter>(comp);
			}

		public RoutingParameterTree(RoutingParameterTree _Right)
			: base(_Right.comp)
			{	// construct by copying _Right
			_Mylist = new NodeList<string, IRoutingActionParameter>(comp);
			_Mylist.insert_copies(_Right._Mylist);
			}

		internal int _Mysize
			{
			get
				{
				return (_Mylist._Mysize);
				}
			}

		internal ParameterTreeNode _Myhead
			{
			get
				{
				return (_Mylist._Myhead);
				}
			}

		public void insert_node(ref GenericPair<ParameterTreeNode, bool> _Where, GenericPair<string, IRoutingActionParameter> _Val)
			{	// find or insert; an existing key keeps its value
			_Where = _Mylist.insert_node(_Val);
			}

		public ParameterTreeIterator begin()
			{
			return (new ParameterTreeIterator(_Myhead._Next));
			}

		public ParameterTreeIterator find(string _Key)
			{
			return (new ParameterTreeIterator(_Mylist.find(_Key)));
			}

		public int count(string _Key)
			{
			return (_Mylist.count(_Key));
			}

		public int erase(string _Key)
			{
			return (_Mylist.erase(_Key));
			}

		public void erase_node(ParameterTreeNode _Where)
			{
			_Mylist.erase_node(_Where);
			}

		public void clear()
			{
			_Mylist.clear();
			}

		public virtual object Clone()
			{
			return (new RoutingParameterTree(this));
			}

		IEnumerator IEnumerable.GetEnumerator()
			{
			return (new TreeEnumerator<string, GenericPair<string, IRoutingActionParameter>>(_Myhead._Next));
			}

		// data members
		internal NodeList<string, IRoutingActionParameter> _Mylist;
		}
}
}
