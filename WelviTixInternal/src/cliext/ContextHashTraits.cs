using Microsoft.VisualC.StlClr;
using WelviTix;

namespace cliext
{
namespace impl
{
	/// <summary>
	/// Traits for a hashed map from Context keys to page templates; comparison and hashing are
	/// supplied as delegates.
	/// </summary>
	internal class ContextHashTraits
		{	// traits for hashing and comparing contexts
		public ContextHashTraits(BinaryDelegate<Context, Context, bool> _Pred,
			UnaryDelegate<Context, int> _Hashfn)
			{	// construct from comparator and hash function
			comp = _Pred;
			hash_fun = _Hashfn;
			// False means keys are unique within the container.
			_Multi = false;
			}

		public ContextHashTraits()
			{	// construct with default comparator and hash function
			// The default ordering uses ContextNotLessThan as its comparison.
			comp = new BinaryDelegate<Context, Context, bool>(Module1.ContextNotLessThan);
			hash_fun = new UnaryDelegate<Context, int>(_Hasher);
			_Multi = false;
			}

		public BinaryDelegate<Context, Context, bool> key_comp()
			{	// return object for comparing keys
			return (comp);
			}

		public BinaryDelegate<GenericPair<Context, IPageTemplate>, GenericPair<Context, IPageTemplate>, bool>
			value_comp()
			{	// return object for comparing values
			return (new BinaryDelegate<GenericPair<Context, IPageTemplate>, GenericPair<Context, IPageTemplate>, bool>(
				_Value_compare));
			}

		public UnaryDelegate<Context, int>
			hash_delegate()
			{	// return object for getting hashed value from key
			return (new UnaryDelegate<Context, int>(get_hash));
			}

		public int get_hash(Context _Key)
			{	// get hash value from key
			// Park-Miller scrambling of the raw hash in Schrage's form, which cannot overflow; a
			// negative result is shifted up by int.MaxValue so that it becomes non-negative.
			const int _Mulfactor = 16807;
			const int _Inc = int.MaxValue;
			const int _Divisor = 127773;
			const int _Remainder = 2836;	// _Inc % _Mulfactor

			int _Value = hash_fun(_Key);	// compute hashed value

			if ((_Value = (_Mulfactor * (_Value % _Divisor)) - (_Remainder * (_Value / _Divisor))) < 0)
				_Value += _Inc;

			return (_Value);
			}

		public static Context get_key(ref GenericPair<Context, IPageTemplate> _Val)
			{	// extract key from value
			return (_Val.first);
			}

		internal bool _Value_compare(
			GenericPair<Context, IPageTemplate> _Left, GenericPair<Context, IPageTemplate> _Right)
			{	// compare pairs by key
			// Pairs are ordered by key only; templates never take part.
			return (comp(_Left.first, _Right.first));
			}

		internal static int _Hasher(Context _Key)
			{	// default hash function
			// Throws on a null key.
			return (_Key.GetHashCode());
			}

		internal BinaryDelegate<Context, Context, bool> comp;
		internal UnaryDelegate<Context, int> hash_fun;
		internal bool _Multi;
		}
}
}
