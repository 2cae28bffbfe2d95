using System.Reflection;
using Microsoft.VisualC.StlClr;

namespace cliext
{
namespace impl
{
	[DefaultMember("Item")]
	internal class PairMapBase : IntPairCollection
		{
		public PairMapBase(PairMapBase _Right)
			: base(_Right)
			{	// construct by copying _Right
			}

		public PairMapBase()
			{	// construct empty container
			}

		/// <summary>
		/// Builds a key/value pair in the form the insert methods take.
		/// </summary>
		public static GenericPair<int, CloneableTable> make_value(int _Key, CloneableTable _Mapped)
			{	// make a value from key and mapped value
			return (new GenericPair<int, CloneableTable>(_Key, _Mapped));
			}
		}
}
}
