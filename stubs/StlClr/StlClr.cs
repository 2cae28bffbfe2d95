// Stand-in for the members of Microsoft's STL/CLR library (namespace Microsoft.VisualC.StlClr)
// that the engine's compiled code calls: GenericPair, HashEnumerator, TreeEnumerator,
// BinaryDelegate and UnaryDelegate. Written from those callers, and no more.
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.VisualC.StlClr.Generic;

namespace Microsoft.VisualC.StlClr
{
	public delegate TResult BinaryDelegate<TArg1, TArg2, TResult>(TArg1 _Left, TArg2 _Right);

	public delegate TResult UnaryDelegate<TArg, TResult>(TArg _Left);

	/// <summary>
	/// A pair of values; two pairs are equal when both members are (the containers' Contains and
	/// Remove compare a freshly built pair with the stored ones).
	/// </summary>
	public class GenericPair<TValue1, TValue2>
		{
		public TValue1 first;
		public TValue2 second;

		public GenericPair(TValue1 _Val1)
			{	// construct with default second value
			first = _Val1;
			}

		public GenericPair(TValue1 _Val1, TValue2 _Val2)
			{
			first = _Val1;
			second = _Val2;
			}

		public override bool Equals(object _Right)
			{	// member-wise equality
			GenericPair<TValue1, TValue2> _Pair = _Right as GenericPair<TValue1, TValue2>;
			return (_Pair != null && Object.Equals(first, _Pair.first) && Object.Equals(second, _Pair.second));
			}

		public override int GetHashCode()
			{
			return (HashCode.Combine(first, second));
			}
		}

	/// <summary>
	/// Walks the nodes from the first one given up to the container's head; the shared base of
	/// HashEnumerator and TreeEnumerator.
	/// </summary>
	public class NodeEnumerator<TValue> : IEnumerator<TValue>
		{
		INode<TValue> _Myfirst;
		INode<TValue> _Mynode;	// null before the first MoveNext

		public NodeEnumerator(INode<TValue> _First)
			{
			_Myfirst = _First;
			}

		public virtual TValue Current
			{
			get
				{
				return (_Mynode._Value);
				}
			}

		object IEnumerator.Current
			{
			get
				{
				return (Current);
				}
			}

		public bool MoveNext()
			{	// step to the next node; false once the head is reached
			if (_Mynode == null)
				_Mynode = _Myfirst;
			else if (!_Mynode.is_head())
				_Mynode = _Mynode.next_node();
			return (!_Mynode.is_head());
			}

		public void Reset()
			{
			_Mynode = null;
			}

		public void Dispose()
			{
			Dispose(true);
			}

		protected virtual void Dispose(bool _Disposing)
			{
			}
		}

	public class HashEnumerator<TKey, TValue> : NodeEnumerator<TValue>
		{
		public HashEnumerator(INode<TValue> _First)
			: base(_First)
			{
			}
		}

	public class TreeEnumerator<TKey, TValue> : NodeEnumerator<TValue>
		{
		public TreeEnumerator(INode<TValue> _First)
			: base(_First)
			{
			}
		}
}
