/*
 * Holds the comparison and hashing delegates for an int-keyed hash table whose entries pair an int
 * key with a CloneableTable. Entries are compared through their keys with the same delegate used
 * for keys, and get_hash runs the key hash delegate before scrambling its result.
 */
using Microsoft.VisualC.StlClr;

namespace cliext
{
	internal struct DefaultTrueFlag
	{
		public static bool value = true;
	}

	internal struct AlwaysTrueFlag
	{
		public static bool value = true;
	}
}

namespace cliext.impl
{
	/// <summary> Traits of a hash table keyed by an int </summary>
	internal class HashTableTraits
	{
		internal BinaryDelegate<int, int, bool> comp;
		internal UnaryDelegate<int, int> hash_fun;
		/// <summary>
		/// Set to false by both constructors.
		/// </summary>
		internal bool _Multi;

		public HashTableTraits(BinaryDelegate<int, int, bool> predicate, UnaryDelegate<int, int> hashFunction) {
			this.comp = predicate;
			this.hash_fun = hashFunction;
			this._Multi = false;
		}

		public HashTableTraits() {
			// Without arguments, keys are compared by Module1.IntLessEqual and hashed by _Hasher.
			this.comp = new BinaryDelegate<int, int, bool>(global::Module1.IntLessEqual);
			this.hash_fun = new UnaryDelegate<int, int>(_Hasher);
			this._Multi = false;
		}

		public BinaryDelegate<int, int, bool> key_comp() {
			return comp;
		}

		public BinaryDelegate<GenericPair<int, CloneableTable>, GenericPair<int, CloneableTable>, bool> value_comp() {
			return new BinaryDelegate<GenericPair<int, CloneableTable>, GenericPair<int, CloneableTable>, bool>(_Value_compare);
		}

		public UnaryDelegate<int, int> hash_delegate() {
			return new UnaryDelegate<int, int>(get_hash);
		}

		/// <summary> Scrambles the key hash with a Park-Miller step </summary>
		public int get_hash(int key) {
			int hash = hash_fun(key);
			// For key 5, _Hasher gives 5, so this yields 16807*5 - 2836*0 = 84035.
			hash = 16807 * (hash % 127773) - 2836 * (hash / 127773);
			// A negative intermediate is shifted up by int.MaxValue.
			if (hash < 0)
				hash += int.MaxValue;
			return hash;
		}

		public static int get_key(ref GenericPair<int, CloneableTable> item) {
			return item.first;
		}

		internal bool _Value_compare(GenericPair<int, CloneableTable> left, GenericPair<int, CloneableTable> right) {
			// Only the keys decide the order, and the CloneableTable values are ignored.
			return comp(left.first, right.first);
		}

		internal static int _Hasher(int key) {
			return key.GetHashCode();
		}
	}
}
