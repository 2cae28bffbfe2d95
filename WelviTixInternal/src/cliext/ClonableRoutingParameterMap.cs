using System;
using System.Reflection;
using Microsoft.VisualC.StlClr;
using WelviTix;

namespace cliext
{
	[DefaultMember("Item")]
	class ClonableRoutingParameterMap :
		cliext.impl.RoutingParameterPairSet
	{	// uniquely keyed map that can be cloned

		public ClonableRoutingParameterMap() :
			base() {
		}	// construct empty map

		public ClonableRoutingParameterMap(ClonableRoutingParameterMap _Right) :
			base(_Right) {
		}	// construct by copying _Right

		/// <summary>
		/// Clone copies through the copy constructor, giving a separate map of the same pairs.
		/// </summary>
		public override Object Clone(){
			return (new ClonableRoutingParameterMap(this));
		}
	};

	struct FalseFlag
	{
		public static bool value = false;
	}

	struct TrueFlag2
	{
		public static bool value = true;
	}
}
