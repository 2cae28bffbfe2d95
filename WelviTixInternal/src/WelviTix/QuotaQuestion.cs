/*
 * Wraps one native quota question as a node of the quota tree. It holds the owning Quota, the
 * engine pointer, and a collection of response wrappers built from that pointer. Engine-backed
 * properties check the pointer and forward to Module1. Parent, FindNode and line-state summarizing
 * go through the owning Quota. Allocation properties are computed on first read by summing every
 * response's allocations per key, and stay cached until an internal setter clears them.
 * RemoveResponseGroup removes a group in the engine and then rebuilds whichever managed response
 * set held it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;

namespace WelviTix
{
	internal partial class QuotaQuestion : IQuotaQuestion, IDisposable
	{
		private Quota _Quota;
		/// <summary>
		/// Cleared by both dispose paths; after that, every member that reads it throws
		/// NullReferenceException.
		/// </summary>
		private unsafe CQuotaQuestion* _pQuotaQuestion;
		/// <summary>
		/// Built by the constructor, and rebuilt by RemoveResponseGroup when a removed group sat
		/// directly under this question.
		/// </summary>
		private QuotaResponseCollection _QuotaResponses;
		/// <summary>
		/// Lazily built aggregates; null means not yet built or cleared by the internal setter.
		/// </summary>
		private QuotaAllocationCollection _AllocatedForFace;
		private QuotaAllocationCollection _AllocatedForWeb;

		/// <summary>
		/// A null pointer throws ArgumentException before any response collection is built.
		/// </summary>
		public unsafe QuotaQuestion(Quota quota, CQuotaQuestion* pQuestion)
		{
			_Quota = quota;
			_pQuotaQuestion = pQuestion;
			if (_pQuotaQuestion == null)
			{
				throw new ArgumentException();
			}
			// The question pointer is cast to CQuotaResponseSet* and passed as the response set,
			// together with the question's engine token.
			_QuotaResponses = new QuotaResponseCollection(_Quota, Module1.CQuotaQuestion__GetToken(pQuestion), (CQuotaResponseSet*)pQuestion);
		}
		/// <summary>
		/// Only drops the pointer. The response collection and cached allocations are not disposed,
		/// and the native question is not released here.
		/// </summary>
		private unsafe void OnDispose()
		{
			_pQuotaQuestion = null;
		}
		private unsafe void OnFinalize()
		{
			_pQuotaQuestion = null;
		}
		internal unsafe CQuotaQuestion* RawPointer
		{
			get
			{
				CQuotaQuestion* _pQuotaQuestion = this._pQuotaQuestion;
				if (_pQuotaQuestion == null)
				{
					throw new NullReferenceException();
				}
				return _pQuotaQuestion;
			}
		}
		public virtual IQuota Root
		{
			get
			{
				return _Quota;
			}
		}
		public virtual unsafe int Token
		{
			get
			{
				CQuotaQuestion* _pQuotaQuestion = this._pQuotaQuestion;
				if (_pQuotaQuestion == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuotaQuestion__GetToken(_pQuotaQuestion);
			}
		}
		public virtual unsafe int ParentToken
		{
			get
			{
				CQuotaQuestion* _pQuotaQuestion = this._pQuotaQuestion;
				if (_pQuotaQuestion == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuotaQuestion__GetParentToken(_pQuotaQuestion);
			}
		}
		/// <summary>
		/// Resolves the parent by searching the whole tree from the owning quota with this
		/// question's parent token. A parent token of 0 yields the Quota itself, -1 yields null,
		/// and any other value is searched for recursively.
		/// </summary>
		public virtual IQuotaNode Parent
		{
			get
			{
				return _Quota.FindNode(ParentToken, true);
			}
		}
		public virtual unsafe QuotaLineState LineState
		{
			get
			{
				CQuotaQuestion* _pQuotaQuestion = this._pQuotaQuestion;
				if (_pQuotaQuestion == null)
				{
					throw new NullReferenceException();
				}
				return (QuotaLineState)Module1.CQuotaQuestion__GetLineState(_pQuotaQuestion);
			}
		}
		/// <summary>
		/// Summarizes through the owning quota's engine pointer, passing this question's own line
		/// state, so it throws if either pointer is null.
		/// </summary>
		public virtual unsafe QuotaLineState GetLineStateSummarized(QuotaAvailableType availableType, bool bShowMissing)
		{
			CQuotaQuestion* _pQuotaQuestion = this._pQuotaQuestion;
			if (_pQuotaQuestion == null)
			{
				throw new NullReferenceException();
			}
			CQuotaQuestion* ptr = _pQuotaQuestion;
			return Module1.CQuota__GetLineStateSummarized(_Quota.RawPointer, Module1.CQuotaQuestion__GetLineState(ptr), availableType, bShowMissing);
		}
		/// <summary>
		/// Search order: this question's own token, then -1 returns null, then a flat pass over
		/// direct responses. Only if bRecursive is set does a second pass descend into each
		/// response. Because the flat pass runs first, a direct response wins over any deeper node
		/// with the same token. Reading Token here throws once the pointer is cleared.
		/// </summary>
		public virtual IQuotaNode FindNode(int token, bool bRecursive)
		{
			if (Token == token)
			{
				return this;
			}
			if (token == -1)
			{
				return null;
			}
			QuotaResponseCollection quotaResponses = _QuotaResponses;
			if (quotaResponses == null)
			{
				return null;
			}
			IEnumerator<IQuotaResponse> enumerator = quotaResponses.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					IQuotaResponse current = enumerator.Current;
					if (current.Token == token)
					{
						return current;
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
			if (bRecursive)
			{
				IEnumerator<IQuotaResponse> enumerator2 = _QuotaResponses.GetEnumerator();
				try
				{
					while (enumerator2.MoveNext())
					{
						IQuotaResponse current2 = enumerator2.Current;
						IQuotaNode iQuotaNode = current2.FindNode(token, bRecursive);
						if (iQuotaNode != null)
						{
							return iQuotaNode;
						}
						// A response that is a QuotaResponseGroup is searched a second time,
						// through FindNode on the concrete group type.
						QuotaResponseGroup quotaResponseGroup = current2 as QuotaResponseGroup;
						if (quotaResponseGroup != null)
						{
							IQuotaNode iQuotaNode2 = quotaResponseGroup.FindNode(token, bRecursive);
							if (iQuotaNode2 != null)
							{
								return iQuotaNode2;
							}
						}
					}
				}
				finally
				{
					if (enumerator2 != null)
					{
						enumerator2.Dispose();
					}
				}
			}
			return null;
		}
		/// <summary>
		/// The first read builds a Web collection owned by this question. For each response, every
		/// web allocation is added onto the allocation that CreateInternal returns for the same
		/// key. The result is cached, so later response changes are not reflected until the
		/// internal setter clears it.
		/// </summary>
		public virtual unsafe IQuotaAllocationCollection AllocatedForWeb
		{
			get
			{
				if (_AllocatedForWeb == null)
				{
					_AllocatedForWeb = new QuotaAllocationCollection(this, CollectionType.Web);
					IEnumerator<IQuotaResponse> enumerator = _QuotaResponses.GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							IQuotaResponse current = enumerator.Current;
							IEnumerator<KeyValuePair<int, IQuotaAllocation>> enumerator2 = current.AllocatedForWeb.GetEnumerator();
							try
							{
								while (enumerator2.MoveNext())
								{
									KeyValuePair<int, IQuotaAllocation> current2 = enumerator2.Current;
									IQuotaAllocation iQuotaAllocation = _AllocatedForWeb.CreateInternal(current2.Key);
									if (current2.Value.IsMinimumTargetPercentage())
									{
										// A percentage is converted to a count using the
										// response's engine minimum target. Dividing by -100.0 and
										// subtracting the truncated result adds the share
										// truncated toward zero. Example: 25% of 40 gives 1000 /
										// -100.0 = -10, so 10 is added; 33% of 10 gives -3.3,
										// truncated to -3, so 3 is added. The cast throws
										// InvalidCastException for a response that is not a
										// QuotaResponse.
										int num = (int)(current2.Value.MinimumTargetPercentage * Module1.CQuotaResponse__GetMinimumTargetCount(((QuotaResponse)current).RawPointer) / -100.0);
										iQuotaAllocation.MinimumTargetCount = iQuotaAllocation.MinimumTargetCount - num;
									}
									else
									{
										// An absolute allocation adds the response's count
										// unchanged.
										iQuotaAllocation.MinimumTargetCount = current2.Value.MinimumTargetCount + iQuotaAllocation.MinimumTargetCount;
									}
									if (current2.Value.IsMaximumTargetPercentage())
									{
										// Same arithmetic as the minimum, but using the response's
										// engine maximum target count.
										int num2 = (int)(current2.Value.MaximumTargetPercentage * Module1.CQuotaResponse__GetMaximumTargetCount(((QuotaResponse)current).RawPointer) / -100.0);
										iQuotaAllocation.MaximumTargetCount = iQuotaAllocation.MaximumTargetCount - num2;
									}
									else
									{
										iQuotaAllocation.MaximumTargetCount = current2.Value.MaximumTargetCount + iQuotaAllocation.MaximumTargetCount;
									}
								}
							}
							finally
							{
								if (enumerator2 != null)
								{
									enumerator2.Dispose();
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
				}
				return _AllocatedForWeb;
			}
			// Only clearing is supported. Debug.Assert flags a non-null value in debug builds, but
			// in any build the cache is set to null and the next read rebuilds it.
			internal set
			{
				Debug.Assert(value == null);
				_AllocatedForWeb = null;
			}
		}
		/// <summary>
		/// Mirrors the web aggregation with a Face collection and each response's face allocations,
		/// using the same percentage arithmetic and caching.
		/// </summary>
		public virtual unsafe IQuotaAllocationCollection AllocatedForFace
		{
			get
			{
				if (_AllocatedForFace == null)
				{
					_AllocatedForFace = new QuotaAllocationCollection(this, CollectionType.Face);
					IEnumerator<IQuotaResponse> enumerator = _QuotaResponses.GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							IQuotaResponse current = enumerator.Current;
							IEnumerator<KeyValuePair<int, IQuotaAllocation>> enumerator2 = current.AllocatedForFace.GetEnumerator();
							try
							{
								while (enumerator2.MoveNext())
								{
									KeyValuePair<int, IQuotaAllocation> current2 = enumerator2.Current;
									IQuotaAllocation iQuotaAllocation = _AllocatedForFace.CreateInternal(current2.Key);
									if (current2.Value.IsMinimumTargetPercentage())
									{
										int num = (int)(current2.Value.MinimumTargetPercentage * Module1.CQuotaResponse__GetMinimumTargetCount(((QuotaResponse)current).RawPointer) / -100.0);
										iQuotaAllocation.MinimumTargetCount = iQuotaAllocation.MinimumTargetCount - num;
									}
									else
									{
										iQuotaAllocation.MinimumTargetCount = current2.Value.MinimumTargetCount + iQuotaAllocation.MinimumTargetCount;
									}
									if (current2.Value.IsMaximumTargetPercentage())
									{
										int num2 = (int)(current2.Value.MaximumTargetPercentage * Module1.CQuotaResponse__GetMaximumTargetCount(((QuotaResponse)current).RawPointer) / -100.0);
										iQuotaAllocation.MaximumTargetCount = iQuotaAllocation.MaximumTargetCount - num2;
									}
									else
									{
										iQuotaAllocation.MaximumTargetCount = current2.Value.MaximumTargetCount + iQuotaAllocation.MaximumTargetCount;
									}
								}
							}
							finally
							{
								if (enumerator2 != null)
								{
									enumerator2.Dispose();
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
				}
				return _AllocatedForFace;
			}
			internal set
			{
				Debug.Assert(value == null);
				_AllocatedForFace = null;
			}
		}
		public virtual unsafe int QuestionId
		{
			get
			{
				CQuotaQuestion* _pQuotaQuestion = this._pQuotaQuestion;
				if (_pQuotaQuestion == null)
				{
					throw new NullReferenceException();
				}
				return Module1.CQuotaQuestion__GetQuestionId(_pQuotaQuestion);
			}
		}
		public virtual unsafe QuestionType QuestionType
		{
			get
			{
				CQuotaQuestion* _pQuotaQuestion = this._pQuotaQuestion;
				if (_pQuotaQuestion == null)
				{
					throw new NullReferenceException();
				}
				// Three engine question types are mapped; the ranged-criteria type surfaces as
				// Numeric. Any other value throws IndexOutOfRangeException.
				switch (Module1.CQuotaQuestion__GetQuestionType(_pQuotaQuestion))
				{
				case CQuotaConstants.QuotaQuestionType.Single:
					return QuestionType.Single;
				case CQuotaConstants.QuotaQuestionType.MultipleUnlistedCriteria:
					return QuestionType.Multiple;
				case CQuotaConstants.QuotaQuestionType.MultipleRangedCriteria:
					return QuestionType.Numeric;
				}
				throw new IndexOutOfRangeException();
			}
		}
		public virtual unsafe string QuestionShortcut
		{
			get
			{
				CQuotaQuestion* _pQuotaQuestion = this._pQuotaQuestion;
				if (_pQuotaQuestion == null)
				{
					throw new NullReferenceException();
				}
				// Builds a new managed string from the engine string on every read; nothing is
				// cached.
				return new string(Module1.XString__GetXLPChar(Module1.CQuotaQuestion__GetQuestionShortcut(_pQuotaQuestion)));
			}
		}
		public virtual unsafe string QuestionImport
		{
			get
			{
				CQuotaQuestion* _pQuotaQuestion = this._pQuotaQuestion;
				if (_pQuotaQuestion == null)
				{
					throw new NullReferenceException();
				}
				return new string(Module1.XString__GetXLPChar(Module1.CQuotaQuestion__GetQuestionImport(_pQuotaQuestion)));
			}
		}
		public virtual unsafe QuestionImportationType QuestionImportationType
		{
			get
			{
				CQuotaQuestion* _pQuotaQuestion = this._pQuotaQuestion;
				if (_pQuotaQuestion == null)
				{
					throw new NullReferenceException();
				}
				// Engine codes 0 through 7 map in order; any other code throws
				// IndexOutOfRangeException.
				switch (Module1.CQuotaQuestion__GetQuestionImportationType(_pQuotaQuestion))
				{
				case 0:
					return QuestionImportationType.None;
				case 1:
					return QuestionImportationType.ListField;
				case 2:
					return QuestionImportationType.ODBC;
				case 3:
					return QuestionImportationType.Panel;
				case 4:
					return QuestionImportationType.GeoCati;
				case 5:
					return QuestionImportationType.InternetParameter;
				case 6:
					return QuestionImportationType.PlatformOne;
				case 7:
					return QuestionImportationType.Fulcrum;
				}
				throw new IndexOutOfRangeException();
			}
		}
		public virtual unsafe QuestionImportationClosedMatchingType QuestionClosedImportationType
		{
			get
			{
				CQuotaQuestion* _pQuotaQuestion;
				int questionClosedImportationType;
				_pQuotaQuestion = this._pQuotaQuestion;
				if (_pQuotaQuestion == null)
				{
					throw new NullReferenceException();
				}
				questionClosedImportationType = Module1.CQuotaQuestion__GetQuestionClosedImportationType(_pQuotaQuestion);
				// Codes 0 to 2 map in order; anything else throws IndexOutOfRangeException.
				switch (questionClosedImportationType)
				{
				case 0:
					return QuestionImportationClosedMatchingType.Caption;
				case 1:
					return QuestionImportationClosedMatchingType.Order;
				case 2:
					return QuestionImportationClosedMatchingType.EntryCode;
				}
				throw new IndexOutOfRangeException();
			}
		}
		public virtual IQuotaResponseCollection Responses
		{
			get
			{
				return _QuotaResponses;
			}
		}
		/// <summary>
		/// Locates the node recursively from this question. Throws ArgumentException when the token
		/// is missing or does not name a response group. Otherwise it returns true; failures
		/// surface only as exceptions.
		/// </summary>
		public virtual unsafe bool RemoveResponseGroup(int nToken)
		{
			QuotaResponseGroup quotaResponseGroup;
			IQuotaNode parent;
			IQuotaNode iQuotaNode = FindNode(nToken, true);
			if (iQuotaNode == null)
			{
				throw new ArgumentException("Token not found");
			}
			IQuotaResponseGroup iQuotaResponseGroup = iQuotaNode as IQuotaResponseGroup;
			if (iQuotaResponseGroup == null)
			{
				throw new ArgumentException("Token not a group");
			}
			// The parent is captured before the engine removal, while the group is still present
			// for the lookup behind Parent.
			parent = iQuotaResponseGroup.Parent;

			Module1.CQuota__RemoveResponseGroup(_Quota.RawPointer, nToken);
			// If the group sat directly under this question, the whole response collection is
			// rebuilt from the engine. Otherwise, a parent that is a QuotaResponseGroup refreshes
			// its own response set, and a parent of any other type is not refreshed.
			if (parent.Token == Token)
			{
				_QuotaResponses = new QuotaResponseCollection(_Quota, Token, (CQuotaResponseSet*)_pQuotaQuestion);
			}
			else
			{
				quotaResponseGroup = parent as QuotaResponseGroup;
				if (quotaResponseGroup != null)
				{
					quotaResponseGroup.UpdateResponseSet(parent.Token, (CQuotaResponseSet*)quotaResponseGroup.RawPointer);
				}
			}
			return true;
		}
		/// <summary>
		/// Both branches end up only clearing the pointer, because OnDispose and OnFinalize do the
		/// same thing here.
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
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
