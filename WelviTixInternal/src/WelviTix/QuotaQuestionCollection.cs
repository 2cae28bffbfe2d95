/*
 * Holds managed wrappers for a native question set, built once by the constructor from the
 * engine's items in order. Reads are served from that list: the indexer matches by token,
 * get_Element by position for the nested iterator, and Contains by reference. Clear empties both
 * the list and the native set.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;

namespace WelviTix
{
	internal partial class QuotaQuestionCollection : IQuotaQuestionCollection
	{
		private Quota _Quota;
		private int _token;
		private unsafe CQuotaQuestionSet* _pQuestionSet;
		private List<QuotaQuestion> _lstQuestions;

		[SpecialName]
		internal virtual IQuotaQuestion get_Element(int index)
		{
			return _lstQuestions[index];
		}
		public unsafe QuotaQuestionCollection(Quota quota, int token, CQuotaQuestionSet* pQuestionSet)
		{
			_Quota = quota;
			_token = token;
			_pQuestionSet = pQuestionSet;
			// The engine length is re-read each step, and a length of 0 leaves the list empty.
			// Each item is wrapped by QuotaQuestion, whose constructor throws on a null item.
			_lstQuestions = new List<QuotaQuestion>(Module1.CQuotaQuestionSet__GetLength(_pQuestionSet));
			int num = 0;
			if (0 < Module1.CQuotaQuestionSet__GetLength(_pQuestionSet))
			{
				do
				{
					_lstQuestions.Add(new QuotaQuestion(_Quota, Module1.CQuotaQuestionSet__Get(_pQuestionSet, num)));
					num++;
				}
				while (num < Module1.CQuotaQuestionSet__GetLength(_pQuestionSet));
			}
		}
		public virtual int Count
		{
			get
			{
				return _lstQuestions.Count;
			}
		}
		public virtual bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Matches by question token, not position, with a linear scan; an unknown token returns
		/// null.
		/// </summary>
		public virtual IQuotaQuestion this[int token]
		{
			get
			{
				int num = 0;
				if (0 < _lstQuestions.Count)
				{
					do
					{
						if (_lstQuestions[num].Token == token)
						{
							return _lstQuestions[num];
						}
						num++;
					}
					while (num < _lstQuestions.Count);
				}
				return null;
			}
		}
		public virtual void Add(IQuotaQuestion item)
		{
			throw new NotSupportedException("Adding items directly is not supported - use Create() instead");
		}
		public virtual void CopyTo(IQuotaQuestion[] array, int arrayIndex)
		{
			if (array == null)
			{
				throw new ArgumentNullException();
			}
			if (arrayIndex < 0 || arrayIndex > array.Length)
			{
				throw new ArgumentOutOfRangeException();
			}
			if (array.Length - arrayIndex < _lstQuestions.Count)
			{
				throw new ArgumentException();
			}
			int num = 0;
			if (0 >= _lstQuestions.Count)
			{
				return;
			}
			do
			{
				array[num + arrayIndex] = _lstQuestions[num];
				num++;
			}
			while (num < _lstQuestions.Count);
		}
		/// <summary>
		/// The wrappers are dropped without being disposed, and the native set is cleared along
		/// with them.
		/// </summary>
		public virtual unsafe void Clear()
		{
			_lstQuestions.Clear();
			Module1.CQuotaQuestionSet__Clear(_pQuestionSet);
		}
		public virtual bool Contains(IQuotaQuestion item)
		{
			QuotaQuestion quotaQuestion = item as QuotaQuestion;
			if (quotaQuestion == null)
			{
				return false;
			}
			int num = 0;
			if (0 < _lstQuestions.Count)
			{
				do
				{
					if (_lstQuestions[num] == quotaQuestion)
					{
						return true;
					}
					num++;
				}
				while (num < _lstQuestions.Count);
			}
			return false;
		}
		public IEnumerator<IQuotaQuestion> GetEnumerator()
		{
			return new QuotaQuestionCollection.QuotaQuestionIterator(this);
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		/// <summary>
		/// Starts at -1, before the first element. MoveNext increments and then compares with
		/// Count, so reading Current before the first MoveNext, or after it returns false, throws
		/// ArgumentOutOfRangeException from the list indexer. Dispose does nothing.
		/// </summary>
		public class QuotaQuestionIterator : IQuotaQuestionIterator
		{
			private QuotaQuestionCollection _collection;
			private int _index;

			private void OnDispose()
			{
			}
			public virtual IQuotaQuestion Current
			{
				get
				{
					return _collection.get_Element(_index);
				}
			}
			object IEnumerator.Current
			{
				get
				{
					return Current;
				}
			}
			public virtual bool MoveNext()
			{
				_index++;
				return _index < _collection.Count;
			}
			public virtual void Reset()
			{
				_index = -1;
			}
			protected virtual void Dispose(bool disposing)
			{
				if (disposing)
				{
					OnDispose();
				}
			}
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
			public QuotaQuestionIterator(QuotaQuestionCollection collection)
			{
				_collection = collection;
				_index = -1;
			}
		}
	}
}
