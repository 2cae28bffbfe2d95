/*
 * Holds two global check flags and a key comparer for a sorted map from string keys to routing
 * action parameters. PairMapComparer orders entries by the key of each pair alone. It uses a
 * supplied delegate or, by default, Module1.StringOrdinalLess.
 */
using WelviTix;
using Microsoft.VisualC.StlClr;
using System.Runtime.InteropServices;

namespace cliext
{
    /// <summary>
    /// Static flag, true by default. Because it is a mutable static field, a change affects every
    /// reader in the process.
    /// </summary>
    internal struct DebugChecksEnabled
    {
        public static bool value = true;
    }

    internal struct InvariantChecksEnabled
    {
        public static bool value = true;
    }
}

namespace cliext.impl
{
    internal class PairMapComparer
    {
        internal BinaryDelegate<string, string, bool> comp;	// the delegate for the comparator

        /// <summary>
        /// Set to false by both constructors.
        /// </summary>
        internal bool _Multi;

        public PairMapComparer(BinaryDelegate<string, string, bool> _Pred)
        {	// construct from delegate
            comp = _Pred;
            _Multi = false;
        }

        public PairMapComparer()
        {	// construct from default comparator
            // The default ordering passes both keys to Module1.StringOrdinalLess.
            comp = new BinaryDelegate<string, string, bool>(Module1.StringOrdinalLess);
            _Multi = false;
        }

        public BinaryDelegate<string, string, bool> key_comp()
        {	// return comparator object
            return comp;
        }

        /// <summary>
        /// Compares two pairs only by their first elements through comp. Two pairs with equal keys
        /// compare as equal whatever their values.
        /// </summary>
        public BinaryDelegate<GenericPair<string, IRoutingActionParameter>, GenericPair<string, IRoutingActionParameter>, bool> value_comp()
        {	// return comparator object for values
            return new BinaryDelegate<GenericPair<string, IRoutingActionParameter>, GenericPair<string, IRoutingActionParameter>, bool>(_Value_compare);
        }

        /// <summary>
        /// The key is the pair's first element, the same field that _Value_compare orders by.
        /// </summary>
        public static string get_key(ref GenericPair<string, IRoutingActionParameter> _Val)
        {	// extract key from element value
            return _Val.first;
        }

        /// <summary>
        /// Empty body, so the pair is left unchanged.
        /// </summary>
        public static void unmake_value(ref GenericPair<string, IRoutingActionParameter> _Val)
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool _Value_compare(GenericPair<string, IRoutingActionParameter> _Left, GenericPair<string, IRoutingActionParameter> _Right)
        {	// apply comparator to values
            return comp.Invoke(_Left.first, _Right.first);
        }
    }
}
