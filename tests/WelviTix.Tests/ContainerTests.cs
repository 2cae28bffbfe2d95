/*
 * Generic xUnit facts check the map types through IDictionary. Keys come back in one fixed order
 * whatever order they were inserted in, each key holds one value, a lookup on a missing key gives
 * the default, and pair operations match on both key and value. Two subclasses run the same four
 * facts, one with string keys and one with RoutingCaptionType keys. A last test checks that a
 * CloneableIntMap clone keeps an entry the original later loses.
 */
using System.Collections.Generic;
using System.Linq;
using cliext;
using WelviTix;
using Xunit;

namespace WelviTix.Tests
{
	/// <summary>
	/// The rules of the STL/CLR maps behind a routing's ActionParameters and Captions, through the
	/// IDictionary the routing hands out.
	/// </summary>
	public abstract class MapRules<TKey, TValue> where TValue : class
	{
		protected abstract IDictionary<TKey, TValue> NewMap();
		/// <summary>
		/// Must hold at least three distinct keys, listed in the order the map is expected to
		/// enumerate them; indexes 0 to 2 are used.
		/// </summary>
		protected abstract TKey[] KeysInOrder { get; }
		/// <summary>
		/// Each call must give a new instance, since the facts tell values apart with Assert.Same.
		/// </summary>
		protected abstract TValue NewValue();

		[Fact]
		public void KeysAreKeptInOrder()
		{
			IDictionary<TKey, TValue> map = NewMap();
			// Inserting at indexes 2, 0, 1 means an insertion-ordered map would fail; the expected
			// sequence can only come from the map's own ordering of keys.
			foreach (int i in new[] { 2, 0, 1 })
				map[KeysInOrder[i]] = NewValue();
			Assert.Equal(KeysInOrder, map.Keys);
			Assert.Equal(KeysInOrder, map.Select(pair => pair.Key));
			// With four slots and offset 1, slot 0 stays default and slots 1 to 3 must receive the
			// three pairs in key order.
			KeyValuePair<TKey, TValue>[] copy = new KeyValuePair<TKey, TValue>[4];
			map.CopyTo(copy, 1);
			Assert.Equal(KeysInOrder, copy.Skip(1).Select(pair => pair.Key));
		}

		[Fact]
		public void OneValuePerKey()
		{
			IDictionary<TKey, TValue> map = NewMap();
			TValue second = NewValue();
			map[KeysInOrder[0]] = NewValue();
			map[KeysInOrder[0]] = second;
			// Add on a key already present is expected not to throw and not to replace: the
			// asserts below still find one entry holding second.
			map.Add(KeysInOrder[0], NewValue());
			Assert.Single(map);
			Assert.Same(second, map[KeysInOrder[0]]);
			Assert.Same(second, map.Values.Single());
		}

		[Fact]
		public void TryGetValueOnAMissingKey()
		{
			IDictionary<TKey, TValue> map = NewMap();
			map[KeysInOrder[0]] = NewValue();
			// The missing key must give false and null, since TValue is a class, and must not be
			// inserted; ContainsKey and the single-entry check confirm that.
			Assert.False(map.TryGetValue(KeysInOrder[1], out TValue value));
			Assert.Null(value);
			Assert.False(map.ContainsKey(KeysInOrder[1]));
			Assert.Single(map);
		}

		[Fact]
		public void RemoveAndContainsOfAPair()
		{
			IDictionary<TKey, TValue> map = NewMap();
			TValue first = NewValue(), other = NewValue();
			map[KeysInOrder[0]] = first;
			map[KeysInOrder[1]] = other;
			// The pair matches only with the value stored under that key; the same key with
			// another value does not match.
			Assert.True(map.Contains(new KeyValuePair<TKey, TValue>(KeysInOrder[0], first)));
			Assert.False(map.Contains(new KeyValuePair<TKey, TValue>(KeysInOrder[0], other)));
			// A wrong value leaves the entry in place, and only the exact pair removes it, leaving
			// the other key alone.
			Assert.False(map.Remove(new KeyValuePair<TKey, TValue>(KeysInOrder[0], other)));
			Assert.True(map.Remove(new KeyValuePair<TKey, TValue>(KeysInOrder[0], first)));
			Assert.Equal(new[] { KeysInOrder[1] }, map.Keys);
		}
	}

	/// <summary>
	/// "Body" and "body" are two distinct keys here, so keys are compared case-sensitively, and the
	/// expected order puts the uppercase one first.
	/// </summary>
	public class ActionParameterMapRules : MapRules<string, IRoutingActionParameter>
	{
		/// <summary>
		/// Name is always null, so the map relies only on the key it is given and never on the
		/// value's Name.
		/// </summary>
		class Parameter : IRoutingActionParameter
		{
			public string Name { get { return null; } }
			public string Value { get; set; }
		}

		protected override IDictionary<string, IRoutingActionParameter> NewMap() { return new ClonableRoutingParameterMap(); }
		protected override string[] KeysInOrder { get { return new[] { "Body", "body", "subject" }; } }
		protected override IRoutingActionParameter NewValue() { return new Parameter(); }
	}

	public class CaptionMapRules : MapRules<RoutingCaptionType, IRoutingCaption>
	{
		/// <summary>
		/// Type is always Message whatever key the caption is stored under, so the map does not
		/// check a caption's Type against its key.
		/// </summary>
		class Caption : IRoutingCaption
		{
			public RoutingCaptionType Type { get { return RoutingCaptionType.Message; } }
			public string Value { get; set; }
		}

		protected override IDictionary<RoutingCaptionType, IRoutingCaption> NewMap() { return new CaptionMap(); }
		protected override RoutingCaptionType[] KeysInOrder
		{
			get { return new[] { RoutingCaptionType.Message, RoutingCaptionType.MailTo, RoutingCaptionType.MailMessage }; }
		}
		protected override IRoutingCaption NewValue() { return new Caption(); }
	}

	public class CloneableIntMapTests
	{
		[Fact]
		public void WorksThroughIDictionaryAndClonesApart()
		{
			CloneableIntMap map = new CloneableIntMap();
			IDictionary<int, CloneableTable> dictionary = map;
			CloneableTable table = new CloneableTable();
			dictionary[7] = table;
			// Negative keys are accepted like any other.
			dictionary[-1] = new CloneableTable();
			// The clone is taken after both entries exist. The later Remove on the original must
			// not reach the clone, yet the clone holds the same table instance, as Assert.Same
			// shows below.
			IDictionary<int, CloneableTable> clone = (CloneableIntMap)map.Clone();
			dictionary.Remove(new KeyValuePair<int, CloneableTable>(7, table));
			Assert.Equal(new[] { -1 }, dictionary.Keys);
			Assert.True(clone.TryGetValue(7, out CloneableTable found));
			Assert.Same(table, found);
			Assert.False(clone.TryGetValue(3, out found));
		}
	}
}
