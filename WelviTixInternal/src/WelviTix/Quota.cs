/*
 * Wraps a native quota engine object as the root node of a tree of quota questions and responses.
 * Almost every member copies the native pointer, throws NullReferenceException when it is null,
 * and forwards to a Module1 engine call. Apart from the pointer, the wrapper keeps only the
 * survey, the question collection and two allocation collections. The root answers tree lookups
 * with fixed tokens: 0 for itself and -1 for "no parent". FindNode checks those two tokens before
 * walking the questions. Disposal releases the question collection and then runs the same cleanup
 * the finalizer path uses.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace WelviTix
{
	internal partial class Quota : IQuota, IDisposable
	{
		private ISurvey _Survey;
		/// <summary>
		/// Native engine object behind nearly every member. Each access re-reads it and throws
		/// NullReferenceException if it is null, so a null pointer fails on first use instead of
		/// being passed into the engine.
		/// </summary>
		private unsafe CQuota* _pQuota;
		/// <summary>
		/// Top-level questions. FindNode searches them, and OnDispose disposes and drops them.
		/// </summary>
		private QuotaQuestionCollection _QuotaQuestions;
		/// <summary>
		/// Allocation collections stored by the two setters below and returned unchanged by their
		/// getters.
		/// </summary>
		private QuotaAllocationCollection _AllocatedForFace;
		private QuotaAllocationCollection _AllocatedForWeb;

		/// <summary>
		/// Releases managed children first. The question collection is disposed when it implements
		/// IDisposable. The reference is then cleared, so FindNode and Questions return null
		/// instead of reaching a disposed collection. OnFinalize then runs the same cleanup as
		/// Dispose(false), so the disposing path does strictly more than the finalizing one.
		/// </summary>
		private void OnDispose()
		{
			Object obj = _QuotaQuestions as IDisposable;
			IDisposable disposable;
			if (obj != null)
			{
				disposable = ((obj as IDisposable));
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			_QuotaQuestions = null;
			OnFinalize();
		}
		/// <summary>
		/// Returns a new Quota built by the constructor that takes an existing Quota.
		/// </summary>
		public virtual object Clone()
		{
			return new Quota(this);
		}
		/// <summary>
		/// Exposes the native pointer to sibling wrappers; QuotaQuestion uses it to summarize its
		/// line state through the owning quota. It throws rather than return null.
		/// </summary>
		internal unsafe CQuota* RawPointer
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return _pQuota;
			}
		}
		public virtual IQuota Root
		{
			get
			{
				return this;
			}
		}
		/// <summary>
		/// The root's token is fixed at 0 and its parent token at -1. FindNode and
		/// QuotaQuestion.Parent rely on these two values to resolve the root and the absent parent
		/// without searching.
		/// </summary>
		public virtual int Token
		{
			get
			{
				return 0;
			}
		}
		public virtual int ParentToken
		{
			get
			{
				return -1;
			}
		}
		public virtual IQuotaNode Parent
		{
			get
			{
				return null;
			}
		}
		public virtual unsafe QuotaLineState LineState
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return (QuotaLineState)Module1.CQuota__GetLineState(_pQuota);
			}
		}
		/// <summary>
		/// Passes this node's own engine line state back into the engine summarizer, together with
		/// the availability type and the missing flag. QuotaQuestion calls the same summarizer on
		/// this quota's pointer, but with the question's line state.
		/// </summary>
		public virtual unsafe QuotaLineState GetLineStateSummarized(QuotaAvailableType availableType, bool showMissing)
		{
			CQuota* pQuota = this._pQuota;
			if (pQuota == null)
			{
				throw new NullReferenceException();
			}
			CQuota* ptr = pQuota;
			return Module1.CQuota__GetLineStateSummarized(pQuota, Module1.CQuota__GetLineState(ptr), availableType, showMissing);
		}
		public virtual unsafe IQuotaAllocationCollection AllocatedForWeb
		{
			get
			{
				return _AllocatedForWeb;
			}
			// The value must be a QuotaAllocationCollection, or the cast throws
			// InvalidCastException. A new collection constructed from the value is stored rather
			// than the value itself. The engine is then asked to recompute counts and percentages,
			// with 0 as the extra argument.
			set
			{
				_AllocatedForWeb = new QuotaAllocationCollection((QuotaAllocationCollection)value);
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				Module1.CQuota__UpdateCountsAndPercentages(_pQuota, 0);
			}
		}
		public virtual unsafe IQuotaAllocationCollection AllocatedForFace
		{
			get
			{
				return _AllocatedForFace;
			}
			// Same steps as the web setter: store a new collection constructed from the value,
			// then have the engine recompute counts and percentages.
			set
			{
				_AllocatedForFace = new QuotaAllocationCollection((QuotaAllocationCollection)value);
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				Module1.CQuota__UpdateCountsAndPercentages(_pQuota, 0);
			}
		}
		/// <summary>
		/// Lookup order: token 0 returns this root, -1 returns null, and any other token is matched
		/// against the top-level questions in order. When bRecursive is true, each question
		/// searches its own subtree right after its own token fails, so the search is depth first
		/// and stops at the first hit. With false, only direct question tokens match. Returns null
		/// when nothing matches or the question collection has been released.
		/// </summary>
		public virtual IQuotaNode FindNode(int token, bool bRecursive)
		{
			if (token == 0)
			{
				return this;
			}
			if (token == -1)
			{
				return null;
			}
			QuotaQuestionCollection quotaQuestions = _QuotaQuestions;
			if (quotaQuestions == null)
			{
				return null;
			}
			IEnumerator<IQuotaQuestion> enumerator = quotaQuestions.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					IQuotaQuestion current = enumerator.Current;
					if (current.Token == token)
					{
						return current;
					}
					if (bRecursive)
					{
						IQuotaNode iQuotaNode = current.FindNode(token, bRecursive);
						if (iQuotaNode != null)
						{
							return iQuotaNode;
						}
					}
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
			return null;
		}
		public virtual ISurvey Survey
		{
			get
			{
				return _Survey;
			}
		}
		public virtual unsafe int Revision
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetRevision(_pQuota);
			}
		}
		public virtual unsafe bool IncludeRunningInterviews
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetIncludeRunningInterviews(_pQuota);
			}
			set
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				Module1.CQuota__SetIncludeRunningInterviews(_pQuota, value);
			}
		}
		/// <summary>
		/// The engine has three values; the managed enum maps the combined CooperationRefusal
		/// value to Live, in both directions. Any other native value throws
		/// IndexOutOfRangeException.
		/// </summary>
		public virtual unsafe InterviewQuotaType InterviewQuotaType
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				CQuotaConstants.InterviewQuotaType interviewQuotaType = Module1.CQuota__GetInterviewQuotaType(_pQuota);
				if (interviewQuotaType == CQuotaConstants.InterviewQuotaType.Cooperation)
				{
					return InterviewQuotaType.StartInterview;
				}
				if (interviewQuotaType == CQuotaConstants.InterviewQuotaType.Refusal)
				{
					return InterviewQuotaType.StartSession;
				}
				if (interviewQuotaType == CQuotaConstants.InterviewQuotaType.CooperationRefusal)
				{
					return InterviewQuotaType.Live;
				}
				throw new IndexOutOfRangeException();
			}
			// A value outside the three enum members skips every case and throws
			// IndexOutOfRangeException without touching the engine.
			set
			{
				switch (value)
				{
				case InterviewQuotaType.Live:
				{
					CQuota* _pQuota = this._pQuota;
					if (_pQuota == null)
					{
						throw new NullReferenceException();
					}
					Module1.CQuota__SetInterviewQuotaType(_pQuota, CQuotaConstants.InterviewQuotaType.CooperationRefusal);
					return;
				}
				case InterviewQuotaType.StartSession:
				{
					CQuota* _pQuota = this._pQuota;
					if (_pQuota == null)
					{
						throw new NullReferenceException();
					}
					Module1.CQuota__SetInterviewQuotaType(_pQuota, CQuotaConstants.InterviewQuotaType.Refusal);
					return;
				}
				case InterviewQuotaType.StartInterview:
				{
					CQuota* _pQuota = this._pQuota;
					if (_pQuota == null)
					{
						throw new NullReferenceException();
					}
					Module1.CQuota__SetInterviewQuotaType(_pQuota, CQuotaConstants.InterviewQuotaType.Cooperation);
					return;
				}
				}
				throw new IndexOutOfRangeException();
			}
		}
		public virtual unsafe bool TrackChanges
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetTrackChanges(_pQuota);
			}
			set
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				Module1.CQuota__SetTrackChanges(_pQuota, value);
			}
		}
		public virtual unsafe void ResetChanges()
		{
			CQuota* _pQuota = this._pQuota;
			if (_pQuota == null)
			{
				throw new NullReferenceException();
			}
			Module1.CQuota__ResetChanges(_pQuota);
		}
		/// <summary>
		/// This getter passes no flag. Both maximum-target getters pass true as the engine's second
		/// argument, and the to-do and missing-contact getters pass false. These flags are fixed
		/// here and not exposed to callers.
		/// </summary>
		public virtual unsafe int MinimumTargetCount
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetMinimumTargetCount(_pQuota);
			}
		}
		public virtual unsafe int MaximumTargetCount
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetMaximumTargetCount(_pQuota, true);
			}
		}
		public virtual unsafe double MaximumTargetPercentage
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetMaximumTargetPercentage(_pQuota, true);
			}
		}
		public virtual unsafe QuotaTargetType GetMaximumTargetType()
		{
			CQuota* _pQuota = this._pQuota;
			if (_pQuota == null)
			{
				throw new NullReferenceException();
			}
			return Module1.CQuota__GetMaximumTargetType(_pQuota);
		}
		public virtual unsafe int InterviewsCompletedCount
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetInterviewsCompletedCount(_pQuota);
			}
		}
		public virtual unsafe int InterviewsIncompletedCount
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetInterviewsIncompletedCount(_pQuota);
			}
		}
		public virtual unsafe int AppointmentsInQuotaCount
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetAppointmentsInQuotaCount(_pQuota);
			}
		}
		public virtual unsafe int AppointmentsCount
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetAppointmentsCount(_pQuota);
			}
		}
		public virtual unsafe int InterviewsRunningCount
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetInterviewsRunningCount(_pQuota);
			}
		}
		public virtual unsafe int InterviewsObservedCount
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetInterviewsObservedCount(_pQuota);
			}
		}
		public virtual unsafe int AvailableContactsCount
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetAvailableContactsCount(_pQuota);
			}
		}
		public virtual unsafe int AvailableContactsForTelephonyCount
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetAvailableContactsForTelephonyCount(_pQuota);
			}
		}
		public virtual unsafe int AvailableContactsForWebCount
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetAvailableContactsForWebCount(_pQuota);
			}
		}
		public virtual unsafe int MinimumToDoCount
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetMinimumToDoCount(_pQuota, false);
			}
		}
		public virtual unsafe int MaximumToDoCount
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetMaximumToDoCount(_pQuota, false);
			}
		}
		public virtual unsafe int MissingContacts
		{
			get
			{
				CQuota* _pQuota = this._pQuota;
				if (_pQuota == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuota__GetMissingContacts(_pQuota, false);
			}
		}
		public virtual IQuotaQuestionCollection Questions
		{
			get
			{
				return _QuotaQuestions;
			}
		}
		/// <summary>
		/// Calls the single-argument engine routine, whereas the allocation setters call it with an
		/// extra 0.
		/// </summary>
		public virtual unsafe void UpdateCountsAndPercentages()
		{
			CQuota* _pQuota = this._pQuota;
			if (_pQuota == null)
			{
				throw new NullReferenceException();
			}
			Module1.CQuota__UpdateCountsAndPercentages(_pQuota);
		}
		/// <summary>
		/// The argument must be exactly a Quota, because GetType is compared: a subclass throws
		/// ArgumentException, and a null argument throws NullReferenceException from the GetType
		/// call. The other quota's pointer is checked before this one. The engine then compares
		/// both trees with false as its third argument and compareRuntimeValues as its fourth.
		/// </summary>
		public virtual unsafe bool EqualsTree(IQuota quota, bool compareRuntimeValues)
		{
			if (quota.GetType() != typeof(Quota))
			{
				throw new ArgumentException();
			}
			CQuota* _pQuota = this._pQuota;
			CQuota* pQuota = (((Quota)quota))._pQuota;
			if (pQuota == null)
			{
				throw new NullReferenceException();
			}
			CQuota* ptr = pQuota;
			_pQuota = this._pQuota;
			if (_pQuota == null)
			{
				throw new NullReferenceException();
			}
			return Module1.CQuota__EqualsTree(_pQuota, ptr, false, compareRuntimeValues);
		}
		/// <summary>
		/// Same checks as the overload above, with compareRuntimeValues fixed to false, so
		/// EqualsTree(q) gives the same result as EqualsTree(q, false).
		/// </summary>
		public virtual unsafe bool EqualsTree(IQuota quota)
		{
			if (quota.GetType() != typeof(Quota))
			{
				throw new ArgumentException();
			}
			CQuota* _pQuota = this._pQuota;
			CQuota* pQuota = (((Quota)quota))._pQuota;
			if (pQuota == null)
			{
				throw new NullReferenceException();
			}
			CQuota* ptr = pQuota;
			_pQuota = this._pQuota;
			if (_pQuota == null)
			{
				throw new NullReferenceException();
			}
			return Module1.CQuota__EqualsTree(_pQuota, ptr, false, false);
		}
		/// <summary>
		/// Dispose(true) runs OnDispose, which also disposes the question collection;
		/// Dispose(false) runs only OnFinalize and leaves managed children alone.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				OnDispose();
			}
			else
			{
				OnFinalize();
			}
		}
		/// <summary>
		/// GC.SuppressFinalize takes the object off the finalization queue, so the finalize path
		/// does not run again after this managed cleanup.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
