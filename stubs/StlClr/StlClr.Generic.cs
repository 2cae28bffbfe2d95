// Stand-in for the members of Microsoft's STL/CLR library (namespace
// Microsoft.VisualC.StlClr.Generic) that the engine's compiled code calls: the iterator and node
// interfaces, IBidirectionalContainer and ContainerBidirectionalIterator. Written from those
// callers, and no more: IBaseIterator does not extend ICloneable (the engine's iterators have no
// Clone), and INode exposes its value by reference.
namespace Microsoft.VisualC.StlClr.Generic
{
	public interface IBaseIterator<TValue>
		{
		int get_bias();
		object get_node();
		bool valid();
		object container();
		void next();
		}

	public interface IInputIterator<TValue> : IBaseIterator<TValue>
		{
		bool equal_to(IInputIterator<TValue> _Right);
		ref TValue get_cref();
		}

	public interface IOutputIterator<TValue> : IBaseIterator<TValue>
		{
		ref TValue get_ref();
		}

	public interface IForwardIterator<TValue> : IInputIterator<TValue>, IOutputIterator<TValue>
		{
		}

	public interface IBidirectionalIterator<TValue> : IForwardIterator<TValue>
		{
		void prev();
		}

	public interface IBidirectionalContainer<TValue>
		{
		uint get_generation();
		}

	public interface INode<TValue>
		{
		IBidirectionalContainer<TValue> container();
		bool is_head();
		INode<TValue> next_node();
		INode<TValue> prev_node();
		ref TValue _Value { get; }
		}

	public class ContainerBidirectionalIterator<TValue>
		{
		INode<TValue> _Mynode;

		public ContainerBidirectionalIterator(INode<TValue> _Node)
			{
			_Mynode = _Node;
			}

		public object get_node()
			{
			return (_Mynode);
			}
		}
}
