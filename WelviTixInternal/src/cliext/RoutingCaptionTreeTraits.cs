using System.Runtime.InteropServices;
using Microsoft.VisualC.StlClr;
using WelviTix;

namespace cliext
{
	namespace impl
	{
		class RoutingCaptionTreeTraits
		{
			internal BinaryDelegate<RoutingCaptionType, RoutingCaptionType, bool> comp;
			internal bool _Multi;

			public static RoutingCaptionType get_key(ref GenericPair<RoutingCaptionType, IRoutingCaption> _Val){	// get key from allocated value
				return _Val.first;
			}     

			[return: MarshalAs(UnmanagedType.U1)]
			internal bool _Value_compare(GenericPair<RoutingCaptionType, IRoutingCaption> _Left, GenericPair<RoutingCaptionType, IRoutingCaption> _Right){	// test if _Left precedes _Right by comparing just keys
				// Ordering uses only the caption type, so two pairs with the same key compare as
				// equivalent whatever their captions.
				return (this.comp(_Left.first, _Right.first));
			}

			public static void unmake_value(ref GenericPair<RoutingCaptionType, IRoutingCaption> _Val){	// destroy value at _Val pointed to allocated storage
				return;
			}

			public RoutingCaptionTreeTraits(BinaryDelegate<RoutingCaptionType, RoutingCaptionType, bool> _Pred){	// construct adaptor from comparator _Pred
				this.comp = _Pred;
				// _Multi false makes the tree keep one entry per caption type.
				this._Multi = false;
			}

			public RoutingCaptionTreeTraits(){	// construct adaptor from default predicate Module1.less
				// Without a predicate, keys are ordered by Module1.less.
				this.comp = new BinaryDelegate<RoutingCaptionType, RoutingCaptionType, bool>(Module1.less);
				this._Multi = false;
			}

			public BinaryDelegate<RoutingCaptionType, RoutingCaptionType, bool> key_comp(){	// return comparator predicate object
				return this.comp;
			}

			public BinaryDelegate<GenericPair<RoutingCaptionType, IRoutingCaption>, GenericPair<RoutingCaptionType, IRoutingCaption>, bool> value_comp(){	// return comparator predicate object
				// Wraps this instance's comparator, so the returned delegate follows this traits
				// object's comp.
				return new BinaryDelegate<GenericPair<RoutingCaptionType, IRoutingCaption>, GenericPair<RoutingCaptionType, IRoutingCaption>, bool>(_Value_compare);
			}
		}
	}
}
