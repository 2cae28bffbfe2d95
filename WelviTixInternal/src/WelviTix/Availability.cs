/*
 * Holds quota availability figures as plain value objects. There is a single record of counts, a
 * fixed list of 29 such records, and a details object combining a token, a total record, an
 * over-max-calls count and a list. A token-keyed dictionary holds the details objects.
 * Constructors and the total and list setters take copies of the incoming interface objects, while
 * getters hand out the held instances, so edits made through a returned object change its owner.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace WelviTix
{
	partial class QuotaAvailability : IQuotaAvailability
	{
		/// <summary>
		/// Each count is kept as given; no constructor or setter here checks sign or range.
		/// </summary>
		int _nAvailable;
		int _nAvailableNow;
		int _nOverCallback;

		public QuotaAvailability(int nAvailable, int nAvailableNow, int nOverCallback)
		{
			this._nAvailable = nAvailable;
			this._nAvailableNow = nAvailableNow;
			this._nOverCallback = nOverCallback;
		}

		/// <summary>
		/// Copies the four figures out of any implementation, so later edits to the source do not
		/// reach this instance.
		/// </summary>
		public QuotaAvailability(IQuotaAvailability availability)
		{
			this._nAvailable = availability.Available;
			this._nAvailableNow = availability.AvailableNow;
			this._nOverCallback = availability.OverCallback;
			this._nOtherNotAvailable = availability.OtherNotAvailable;
		}

		/// <summary>
		/// Sets the three counts to zero explicitly; any other field keeps its default value.
		/// </summary>
		public QuotaAvailability()
		{
			this._nAvailable = 0;
			this._nAvailableNow = 0;
			this._nOverCallback = 0;
		}

		public virtual int Available
		{
			get { return _nAvailable; }
			set { _nAvailable = value; }
		}
		public virtual int AvailableNow
		{
			get { return _nAvailableNow; }
			set { _nAvailableNow = value; }
		}
		public virtual int OverCallback
		{
			get { return _nOverCallback; }
			set { _nOverCallback = value; }
		}
	}


	partial class QuotaAvailabilityCollection : IQuotaAvailabilityCollection
	{
		/// <summary>
		/// Both constructors create exactly 29 entries, and the indexers only read or replace them,
		/// so valid indexes stay 0 to 28 and any other index makes List throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		List<IQuotaAvailability> _lstQuotaAvailability;

		/// <summary>
		/// Same lookup as the public indexer under the special accessor name; it returns the stored
		/// instance, not a copy.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal virtual IQuotaAvailability get_Element(int index)
		{
			return _lstQuotaAvailability[index];
		}

		public QuotaAvailabilityCollection(IQuotaAvailabilityCollection lstQuotaAvailability)
		{
			// Reads source indexes 0 to 28 in order and wraps each one in a new QuotaAvailability,
			// so the result holds independent copies and the source must answer all 29 indexes.
			this._lstQuotaAvailability = new List<IQuotaAvailability>(29);

			for (Int32 index = 0; index < 29; ++index)
			{
				this._lstQuotaAvailability.Add(new QuotaAvailability(lstQuotaAvailability[index]));
			}
		}

		public QuotaAvailabilityCollection()
		{
			this._lstQuotaAvailability = new List<IQuotaAvailability>(29);

			// The countdown only counts passes: 29 of them, each appending a new all-zero record.
			for (uint index = 29; index > 0; --index)
			{
				this._lstQuotaAvailability.Add(new QuotaAvailability());
			}
		}

		public virtual IQuotaAvailability this[Int32 token]
		{
			get { return _lstQuotaAvailability[token]; }
			// Stores the given reference itself, unlike the details setters, so later edits to
			// that object show through this collection.
			set { _lstQuotaAvailability[token] = value;  }
		}
	}

	partial class QuotaAvailabilityDetails : IQuotaAvailabilityDetails
	{
		/// <summary>
		/// Stays -1 when the parameterless constructor is used, since nothing there assigns it.
		/// </summary>
		private Int32 _nToken = -1;
		QuotaAvailability _avTotalAvailability;
		Int32 _nTotalOverMaxCalls;
		QuotaAvailabilityCollection _avAvailabilityCollection;

		public QuotaAvailabilityDetails(Int32 nToken, IQuotaAvailability availabilityTotal, Int32 nOverMaxCalls, IQuotaAvailabilityCollection lstAvailability)
		{
			this._nToken = nToken;
			this._nTotalOverMaxCalls = nOverMaxCalls;
			// The total and the list are both copied, so the caller's objects can change
			// afterwards without affecting this instance; the list copy needs 29 readable entries.
			this._avTotalAvailability = new QuotaAvailability(availabilityTotal);
			this._avAvailabilityCollection = new QuotaAvailabilityCollection(lstAvailability);
		}

		public QuotaAvailabilityDetails(QuotaAvailabilityDetails availabilityDetails)
		{
			this._nToken = availabilityDetails.Token;
			this._nTotalOverMaxCalls = availabilityDetails.TotalOverMaxCalls;
			this._avTotalAvailability = new QuotaAvailability(availabilityDetails.TotalAvailability);
			this._avAvailabilityCollection = new QuotaAvailabilityCollection(availabilityDetails.Availability);
		}

		public QuotaAvailabilityDetails()
		{
			this._avTotalAvailability = new QuotaAvailability();

			this._avAvailabilityCollection = new QuotaAvailabilityCollection();
		}

		public virtual Int32 Token
		{
			get { return _nToken; }
			set { _nToken = value; }
		}

		public virtual Int32 TotalAvailable
		{
			// The three Total properties read and write straight through to the held total record,
			// so they stay in step with the object returned by TotalAvailability.
			get { return this._avTotalAvailability.Available; }
			set { this._avTotalAvailability.Available = value; }
		}

		public virtual Int32 TotalAvailableNow
		{
			get { return this._avTotalAvailability.AvailableNow; }
			set { this._avTotalAvailability.AvailableNow = value; }
		}

		public virtual Int32 TotalOverCallback
		{
			get { return this._avTotalAvailability.OverCallback; }
			set { this._avTotalAvailability.OverCallback = value; }
		}

		public virtual IQuotaAvailability TotalAvailability
		{
			get { return this._avTotalAvailability; }
			// Takes a copy of the value while the getter returns the held record, so editing the
			// argument after setting it does not change this instance.
			set { this._avTotalAvailability = new QuotaAvailability( value); }
		}

		public virtual Int32 TotalOverMaxCalls
		{
			get { return this._nTotalOverMaxCalls; }
			set { this._nTotalOverMaxCalls = value; }
		}

		/// <summary>
		/// Exposed under the name Element; it is read-only and forwards to the list, so indexes run
		/// from 0 to 28.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Element")]
		public virtual IQuotaAvailability this[Int32 index]
		{
			get { return this._avAvailabilityCollection[index]; }
		}

		public virtual IQuotaAvailabilityCollection Availability
		{
			get { return this._avAvailabilityCollection; }
			set { this._avAvailabilityCollection = new QuotaAvailabilityCollection(value); }
		}

	}
	partial class QuotaAvailabilityDetailsCollection : IQuotaAvailabilityDetailsCollection
	{
		/// <summary>
		/// Keyed by token; an entry keeps the key it was stored under even if its Token property
		/// changes later.
		/// </summary>
		Dictionary<Int32,IQuotaAvailabilityDetails> _dicAvailability;

		public QuotaAvailabilityDetailsCollection()
		{
			this._dicAvailability = new Dictionary<Int32, IQuotaAvailabilityDetails>();
		}
		#region IQuotaAvailabilityDetailsCollection Members

		[System.Runtime.CompilerServices.SpecialName]
		public virtual IQuotaAvailabilityDetails get_Element(Int32 nToken)
		{
			if (this._dicAvailability.ContainsKey(nToken))
				return this._dicAvailability[nToken];
			return null;
		}

		#endregion

		#region ICollection Members

		public virtual Int32 Count
		{
			get { return this._dicAvailability.Count; }
		}

		public virtual Boolean IsReadOnly
		{
			// Boolean results in this class are marshalled as one-byte values.
			[return: MarshalAs(UnmanagedType.U1)]
			get { return false; }
		}

		#endregion

		#region IDictionary Members

		public virtual IQuotaAvailabilityDetails this[Int32 token]
		{
			get { return this._dicAvailability[token]; }
			set { this._dicAvailability[token] = value; }
		}


		public virtual void Add(IQuotaAvailabilityDetails item)
		{
			// Uses the item's Token as key and assigns through the dictionary indexer, so an
			// existing entry with that token is replaced instead of raising an error; a null item
			// throws NullReferenceException when Token is read.
			this._dicAvailability[item.Token] = item;
		}

		public virtual void Add(Int32 ntoken, IQuotaAvailabilityDetails item)
		{
			this._dicAvailability[ntoken] = item;
		}

		public virtual void Add(KeyValuePair<Int32, IQuotaAvailabilityDetails> item)
		{
			this._dicAvailability[item.Key] = item.Value;
		}

		public virtual void Clear()
		{
			this._dicAvailability.Clear();
		}

        [return: MarshalAs(UnmanagedType.U1)]
		public virtual Boolean Contains(KeyValuePair<Int32, IQuotaAvailabilityDetails> item)
		{
			// Values are compared by reference, as the interface type has no == operator of its
			// own, so an equal but separate details object does not count as contained.
			return this._dicAvailability.ContainsKey(item.Key) && this._dicAvailability[item.Key] == item.Value;
		}

        [return: MarshalAs(UnmanagedType.U1)]
		public virtual Boolean ContainsKey(Int32 key)
		{
			return this._dicAvailability.ContainsKey(key);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual Boolean ContainsValue(IQuotaAvailabilityDetails value)
		{
			return this._dicAvailability.ContainsValue(value);
		}

		/// <summary>
		/// Needs at least Count free slots from arrayIndex onward.
		/// </summary>
		public virtual void CopyTo(KeyValuePair<Int32, IQuotaAvailabilityDetails>[] array, Int32 arrayIndex)
		{
			if (array == null)
				throw new ArgumentNullException();
			if (arrayIndex < 0 || arrayIndex > array.Length)
				throw new ArgumentOutOfRangeException();
			// Example: an array of length 5 with arrayIndex 3 leaves 2 slots, which fits a Count
			// of 2 but raises ArgumentException for 3; arrayIndex equal to the length passes the
			// range check and works only when the dictionary is empty.
			if ((array.Length - arrayIndex) < this._dicAvailability.Count)
				throw new ArgumentException();
			foreach (KeyValuePair<int, IQuotaAvailabilityDetails> item in this._dicAvailability)
				array[arrayIndex++] = item;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual Boolean Remove(Int32 key)
		{
			return this._dicAvailability.Remove(key);
		}

        [return: MarshalAs(UnmanagedType.U1)]
		public virtual Boolean Remove(KeyValuePair<Int32, IQuotaAvailabilityDetails> item)
		{
			// Removes only when the stored value is the same reference as item.Value; if the key
			// matches but the object differs, the entry stays and false is returned.
			if (this._dicAvailability.ContainsKey(item.Key) &&
				 this._dicAvailability[item.Key] == item.Value)
				return this._dicAvailability.Remove(item.Key);
			return false;
		}

        [return: MarshalAs(UnmanagedType.U1)]
		public virtual Boolean TryGetValue(Int32 key, out IQuotaAvailabilityDetails item)
		{
			return this._dicAvailability.TryGetValue(key, out item);
		}

		public virtual System.Collections.Generic.ICollection<int> Keys
		{
			// Returns the dictionary's live key view, which reflects later adds and removes.
			get { return this._dicAvailability.Keys; }
		}

		public virtual System.Collections.Generic.ICollection<IQuotaAvailabilityDetails> Values
		{
			get { return this._dicAvailability.Values; }
		}


		#endregion

		#region IEnumerable<KeyValuePair<int,IQuotaAvailabilityDetails>> Members

		public System.Collections.Generic.IEnumerator<KeyValuePair<int, IQuotaAvailabilityDetails>> GetEnumerator()
		{
			return this._dicAvailability.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
	}
}
