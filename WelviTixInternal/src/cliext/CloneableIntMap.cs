using System.Reflection;

namespace cliext
{
	/// <summary>
	/// Concrete map whose Clone gives an independent container built by the copy constructor.
	/// </summary>
	[DefaultMember("Item")]
	internal class CloneableIntMap : impl.PairMapBase
		{
		public CloneableIntMap(CloneableIntMap _Right)
			: base(_Right)
			{	// construct by copying _Right
			}

		public CloneableIntMap()
			{	// construct empty container
			}

		public override object Clone()
			{	// copy contents to new container
			// The copy constructor copies the container, so later changes to one map do not appear
			// in the other.
			return (new CloneableIntMap(this));
			}
		}
}
