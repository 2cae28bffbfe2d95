/*
 * Wraps a native quota response record, which is a node in a quota tree under a root Quota, and a
 * collection of such responses backed by a native response set. QuotaResponse reads targets,
 * counts and state from the native record on every access. It passes the root quota's
 * IncludeRunningInterviews flag to the count getters that take it, and reports changes to the root
 * through SetModified when the root tracks changes. It also holds face and web allocation
 * collections and the child questions that FindNode walks. QuotaResponseCollection keeps the
 * wrappers in a list, finds them by token with a linear scan, and forwards its totals to the
 * native set.
 */
namespace WelviTix
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;

    internal partial class QuotaResponse : IQuotaResponse, IDisposable
    {
        /// <summary>
        /// Root quota of the tree. Root returns it, Parent searches from it, and SetModified,
        /// GetLineStateSummarized and several count getters read its pointer or flags.
        /// </summary>
        protected Quota _Quota;

        /// <summary>
        /// Read by every accessor. Both dispose paths only set it to null and free no native
        /// memory; after that every accessor throws NullReferenceException.
        /// </summary>
        protected unsafe CQuotaResponse* _pQuotaResponse;

        /// <summary>
        /// Child questions searched by FindNode. FindNode treats null as having no children.
        /// </summary>
        protected QuotaQuestionCollection _QuotaQuestions;

        /// <summary>
        /// Face allocations keyed by id and built on demand by
        /// QuotaAllocationCollection.CreateInternal. The setter stores a copy, never the assigned
        /// object itself.
        /// </summary>
        protected QuotaAllocationCollection _AllocatedForFace;

        /// <summary>
        /// Web counterpart of _AllocatedForFace, with the same copy-on-assign setter.
        /// </summary>
        protected QuotaAllocationCollection _AllocatedForWeb;

        /// <summary>
        /// Finalizer path. With disposing false it reaches ReleaseNative, which only clears the
        /// pointer.
        /// </summary>
        ~QuotaResponse()
        {
            this.Dispose(false);
        }

        private unsafe void DisposeManaged()
        {
            checked
            {
                this._pQuotaResponse = null;
            }
        }

        private unsafe void ReleaseNative()
        {
            checked
            {
                this._pQuotaResponse = null;
            }
        }

        /// <summary>
        /// Lets other wrappers, such as QuotaAllocationCollection, pass this record to native
        /// lookups. Throws NullReferenceException after disposal.
        /// </summary>
        internal unsafe CQuotaResponse* RawPointer
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return pQuotaResponse;
                }
            }
        }

        /// <summary>
        /// Returns the stored quota field directly, without any native call.
        /// </summary>
        public virtual IQuota Root
        {
            get
            {
                checked
                {
                    return this._Quota;
                }
            }
        }

        /// <summary>
        /// Identifies this node in the quota tree. FindNode and the response collection's indexer
        /// compare against this value.
        /// </summary>
        public virtual unsafe int Token
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetToken(pQuotaResponse);
                }
            }
        }

        /// <summary>
        /// Token of the parent node as stored in the native record. Parent resolves it to a
        /// wrapper.
        /// </summary>
        public virtual unsafe int ParentToken
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetParentToken(pQuotaResponse);
                }
            }
        }

        /// <summary>
        /// Resolved on every read by a recursive search starting at the root quota. This wrapper
        /// caches nothing.
        /// </summary>
        public virtual IQuotaNode Parent
        {
            get
            {
                checked
                {
                    return this._Quota.FindNode(this.ParentToken, true);
                }
            }
        }

        /// <summary>
        /// Raw per-response state cast from the native value. GetLineStateSummarized passes the
        /// same raw value to the root quota.
        /// </summary>
        public virtual unsafe QuotaLineState LineState
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return (QuotaLineState)Module1.CQuotaResponse__GetLineState(pQuotaResponse);
                }
            }
        }

        /// <summary>
        /// Hands this response's raw line state to the root quota, which summarizes it for the
        /// given availability type and missing flag. The response pointer is checked first; the
        /// root's RawPointer then throws on its own if the root's record is gone.
        /// </summary>
        public virtual unsafe QuotaLineState GetLineStateSummarized(QuotaAvailableType AvailableType, bool bShowMissing)
        {
            checked
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                if (pQuotaResponse == null)
                {
                    throw new NullReferenceException();
                }

                return Module1.CQuota__GetLineStateSummarized(this._Quota.RawPointer, Module1.CQuotaResponse__GetLineState(pQuotaResponse), AvailableType, bShowMissing);
            }
        }

        /// <summary>
        /// Returns the live collection, so entries created through it stay with this response.
        /// </summary>
        public virtual IQuotaAllocationCollection AllocatedForFace
        {
            get
            {
                checked
                {
                    return this._AllocatedForFace;
                }
            }

            set
            {
                checked
                {
                    // The copy constructor keeps the source's node and collection type, so
                    // assigning another node's collection leaves the copy tied to that node. A
                    // value that is not a QuotaAllocationCollection throws InvalidCastException,
                    // and null throws NullReferenceException inside the copy constructor.
                    this._AllocatedForFace = new QuotaAllocationCollection((QuotaAllocationCollection)value);
                    this.SetModified();
                }
            }
        }

        public virtual IQuotaAllocationCollection AllocatedForWeb
        {
            get
            {
                checked
                {
                    return this._AllocatedForWeb;
                }
            }

            set
            {
                checked
                {
                    // Same copy-then-mark sequence as AllocatedForFace.
                    this._AllocatedForWeb = new QuotaAllocationCollection((QuotaAllocationCollection)value);
                    this.SetModified();
                }
            }
        }

        /// <summary>
        /// Depth-first: checks this node first, then each child question in order. When bRecursive
        /// is true it descends into a question before moving on to the next one. Example: with Q1
        /// (token 5, holding node 9) and Q2 (token 6), FindNode(9, true) checks 5, searches inside
        /// Q1 and returns node 9 before reaching 6. FindNode(9, false) checks 5 and 6 and returns
        /// null.
        /// </summary>
        public virtual IQuotaNode FindNode(int token, bool bRecursive)
        {
            checked
            {
                if (this.Token == token)
                {
                    return this;
                }

                // The -1 test comes after the own-token check, so a node whose token is -1 still
                // finds itself. Any other node returns null for -1 without walking its children.
                if (token == -1)
                {
                    return null;
                }

                QuotaQuestionCollection quotaQuestions = this._QuotaQuestions;
                if (quotaQuestions != null)
                {
                    // The using block disposes the enumerator even when the loop returns early.
                    using (System.Collections.Generic.IEnumerator<IQuotaQuestion> enumerator = quotaQuestions.GetEnumerator())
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
                                IQuotaNode pNode = current.FindNode(token, bRecursive);
                                if (pNode != null)
                                {
                                    return pNode;
                                }
                            }
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Does nothing unless the root quota tracks changes. The null check sits inside that
        /// branch, so while tracking is off a disposed response passes through without an
        /// exception.
        /// </summary>
        public virtual unsafe void SetModified()
        {
            checked
            {
                if (this._Quota.TrackChanges)
                {
                    CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    // Passes the int at byte offset 36 of the native response record to the
                    // quota's CQuota__MarkModified call.
                    Module1.CQuota__MarkModified(this._Quota.RawPointer, *(int*)((byte*)pQuotaResponse + 36));
                }
            }
        }

        public virtual unsafe int ResponseId
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetResponseId(pQuotaResponse);
                }
            }
        }

        /// <summary>
        /// new string copies the native characters into a managed string. The result therefore does
        /// not depend on the native buffer after this call.
        /// </summary>
        public virtual unsafe string ResponseShortCaption
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return new string(Module1.AtlString__GetString(Module1.CQuotaResponse__GetResponseShortCaption(pQuotaResponse)));
                }
            }
        }

        /// <summary>
        /// Read-only here, unlike the allocation targets that QuotaAllocation writes back. The
        /// value comes straight from the native record.
        /// </summary>
        public virtual unsafe int MinimumTargetCount
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetMinimumTargetCount(pQuotaResponse);
                }
            }
        }

        public virtual unsafe double MinimumTargetPercentage
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetMinimumTargetPercentage(pQuotaResponse);
                }
            }
        }

        /// <summary>
        /// Returns the native target type for the minimum. The count and percentage getters above
        /// read their stored values whatever this reports.
        /// </summary>
        public virtual unsafe QuotaTargetType GetMinimumTargetType()
        {
            CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
            checked
            {
                if (pQuotaResponse == null)
                {
                    throw new NullReferenceException();
                }

                return Module1.CQuotaResponse__GetMinimumTargetType(pQuotaResponse);
            }
        }

        public virtual unsafe int MaximumTargetCount
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetMaximumTargetCount(pQuotaResponse);
                }
            }
        }

        public virtual unsafe double MaximumTargetPercentage
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetMaximumTargetPercentage(pQuotaResponse);
                }
            }
        }

        /// <summary>
        /// Maximum counterpart of GetMinimumTargetType, read the same way.
        /// </summary>
        public virtual unsafe QuotaTargetType GetMaximumTargetType()
        {
            CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
            checked
            {
                if (pQuotaResponse == null)
                {
                    throw new NullReferenceException();
                }

                return Module1.CQuotaResponse__GetMaximumTargetType(pQuotaResponse);
            }
        }

        /// <summary>
        /// Priority is a short in the native record and is returned without widening.
        /// </summary>
        public virtual unsafe short Priority
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetPriority(pQuotaResponse);
                }
            }
        }

        public virtual unsafe AllowOverQuotaType AllowOverQuotaType
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetAllowOverQuotaType(pQuotaResponse);
                }
            }

            // Writes the native value first and then calls SetModified, so the change is reported
            // to the root only when the root tracks changes.
            set
            {
                checked
                {
                    CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    Module1.CQuotaResponse__SetAllowOverQuotaType(pQuotaResponse, value);
                    this.SetModified();
                }
            }
        }

        public virtual unsafe int InterviewsCompletedCount
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetInterviewsCompletedCount(pQuotaResponse);
                }
            }
        }

        public virtual unsafe int InterviewsIncompletedCount
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetInterviewsIncompletedCount(pQuotaResponse);
                }
            }
        }

        public virtual unsafe int AppointmentsInQuotaCount
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetAppointmentsInQuotaCount(pQuotaResponse);
                }
            }
        }

        public virtual unsafe int AppointmentsCount
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetAppointmentsCount(pQuotaResponse);
                }
            }
        }

        public virtual unsafe int InterviewsRunningCount
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetInterviewsRunningCount(pQuotaResponse);
                }
            }
        }

        /// <summary>
        /// The first of the count getters that also pass the root's IncludeRunningInterviews flag,
        /// so its result depends on that quota-wide setting at the moment of reading.
        /// </summary>
        public virtual unsafe int InterviewsObservedCount
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetInterviewsObservedCount(pQuotaResponse, this._Quota.IncludeRunningInterviews);
                }
            }
        }

        public virtual unsafe int AvailableContactsCount
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetAvailableContactsCount(pQuotaResponse);
                }
            }
        }

        public virtual unsafe int AvailableContactsForTelephonyCount
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetAvailableContactsForTelephonyCount(pQuotaResponse);
                }
            }
        }

        public virtual unsafe int AvailableContactsForWebCount
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetAvailableContactsForWebCount(pQuotaResponse);
                }
            }
        }

        /// <summary>
        /// Passes the root's IncludeRunningInterviews flag and a fixed false as the third argument.
        /// MaximumToDoCount and MissingContacts use the same pair.
        /// </summary>
        public virtual unsafe int MinimumToDoCount
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetMinimumToDoCount(pQuotaResponse, this._Quota.IncludeRunningInterviews, false);
                }
            }
        }

        public virtual unsafe int MaximumToDoCount
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetMaximumToDoCount(pQuotaResponse, this._Quota.IncludeRunningInterviews, false);
                }
            }
        }

        public virtual unsafe int MissingContacts
        {
            get
            {
                CQuotaResponse* pQuotaResponse = this._pQuotaResponse;
                checked
                {
                    if (pQuotaResponse == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaResponse__GetMissingContacts(pQuotaResponse, this._Quota.IncludeRunningInterviews, false);
                }
            }
        }

        /// <summary>
        /// Returns the stored question collection that FindNode walks. It may be null, as
        /// FindNode's check allows.
        /// </summary>
        public virtual IQuotaQuestionCollection Questions
        {
            get
            {
                checked
                {
                    return this._QuotaQuestions;
                }
            }
        }

        /// <summary>
        /// Both branches only clear the native pointer. The quota, the questions and the allocation
        /// collections stay referenced until the wrapper itself is collected.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            checked
            {
                if (disposing)
                {
                    this.DisposeManaged();
                }
                else
                {
                    this.ReleaseNative();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }


    internal partial class QuotaResponseCollection : IQuotaResponseCollection
    {
        /// <summary>
        /// Root quota whose IncludeRunningInterviews flag is passed to the native set by the
        /// observed, to-do and missing counts.
        /// </summary>
        private Quota _Quota;
        private int _token;
        /// <summary>
        /// Native response set that every total and count getter below reads from.
        /// </summary>
        private unsafe CQuotaResponseSet* _pResponseSet;
        /// <summary>
        /// Responses in insertion order. Positional access reads this list directly, and the token
        /// indexer scans it.
        /// </summary>
        private List<QuotaResponse> _lstResponses;

        /// <summary>
        /// Positional access used by the iterator. An index outside 0..Count-1 throws
        /// ArgumentOutOfRangeException from the list.
        /// </summary>
        [SpecialName]
        public virtual IQuotaResponse get_Element(int index)
        {
            return this._lstResponses[index];
        }

        /// <summary>
        /// Casts to the concrete QuotaResponseNumeric before storing, so any other implementation
        /// of the interface throws InvalidCastException. Always returns true and does not check for
        /// duplicates.
        /// </summary>
        public bool AddResponseNumeric(IQuotaResponseNumeric item)
        {
            this._lstResponses.Add((QuotaResponseNumeric)item);
            return true;
        }

        /// <summary>
        /// Group counterpart of AddResponseNumeric, with the same cast and no duplicate check.
        /// </summary>
        public virtual bool AddResponseGroup(IQuotaResponseGroup item)
        {
            this._lstResponses.Add((QuotaResponseGroup)item);
            return true;
        }

        public virtual int Count
        {
            get
            {
                return this._lstResponses.Count;
            }
        }

        /// <summary>
        /// Reports true. Only the ICollection Add, Remove and Clear refuse; AddResponseNumeric and
        /// AddResponseGroup still append.
        /// </summary>
        public virtual bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Linear search for the first response with the given token; it returns null when nothing
        /// matches. Example: tokens [4, 8, 8] with token 8 return the item at position 1.
        /// </summary>
        public virtual IQuotaResponse this[int token]
        {
            get
            {
                for (int num = 0; num < this._lstResponses.Count; num++)
                {
                    if (this._lstResponses[num].Token == token)
                    {
                        return this._lstResponses[num];
                    }
                }

                return null;
            }
        }

        public virtual void Add(IQuotaResponse item)
        {
            throw new NotSupportedException("The QuotaResponseCollection is read-only.");
        }

        /// <summary>
        /// Checks null, then the range of arrayIndex, then room, in that order. Responses are then
        /// written in list order starting at arrayIndex.
        /// </summary>
        public virtual void CopyTo(IQuotaResponse[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new ArgumentNullException();
            }

            if (arrayIndex < 0 || arrayIndex > array.Length)
            {
                throw new ArgumentOutOfRangeException();
            }

            if (array.Length - arrayIndex < this._lstResponses.Count)
            {
                throw new ArgumentException();
            }

            for (int num = 0; num < this._lstResponses.Count; num++)
            {
                array[num + arrayIndex] = this._lstResponses[num];
            }
        }

        public virtual bool Remove(IQuotaResponse item)
        {
            throw new NotSupportedException("The QuotaResponseCollection is read-only.");
        }

        public virtual void Clear()
        {
            throw new NotSupportedException("The QuotaResponseCollection is read-only.");
        }

        /// <summary>
        /// Only QuotaResponse instances can match, and matching is by reference. A null item or
        /// another IQuotaResponse implementation returns false at once.
        /// </summary>
        public virtual bool Contains(IQuotaResponse item)
        {
            checked
            {
                if (!(item is QuotaResponse quotaResponse))
                {
                    return false;
                }

                for (int num = 0; num < this._lstResponses.Count; num++)
                {
                    if (this._lstResponses[num] == quotaResponse)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Returns a positional iterator over the live list. Items appended during iteration are
        /// visited, and no InvalidOperationException is raised.
        /// </summary>
        public IEnumerator<IQuotaResponse> GetEnumerator()
        {
            return new QuotaResponseCollection.QuotaResponseIterator(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            checked
            {
                return this.GetEnumerator();
            }
        }

        /// <summary>
        /// Totals come from the native set, not from summing the wrappers held in the list.
        /// </summary>
        public virtual unsafe int TotalMinimumCount
        {
            get
            {
                return Module1.CQuotaResponseSet__GetTotalMinimumCount(this._pResponseSet);
            }
        }

        public virtual unsafe double TotalMinimumPercentage
        {
            get
            {
                return Module1.CQuotaResponseSet__GetTotalMinimumPercentage(this._pResponseSet);
            }
        }

        public virtual unsafe int TotalMaximumCount
        {
            get
            {
                return Module1.CQuotaResponseSet__GetTotalMaximumCount(this._pResponseSet);
            }
        }

        public virtual unsafe double TotalMaximumPercentage
        {
            get
            {
                return Module1.CQuotaResponseSet__GetTotalMaximumPercentage(this._pResponseSet);
            }
        }

        public virtual unsafe int InterviewsCompletedCount
        {
            get
            {
                return Module1.CQuotaResponseSet__GetInterviewsCompletedCount(this._pResponseSet);
            }
        }

        public virtual unsafe int InterviewsIncompletedCount
        {
            get
            {
                return Module1.CQuotaResponseSet__GetInterviewsIncompletedCount(this._pResponseSet);
            }
        }

        public virtual unsafe int AppointmentsInQuotaCount
        {
            get
            {
                return Module1.CQuotaResponseSet__GetAppointmentsInQuotaCount(this._pResponseSet);
            }
        }

        public virtual unsafe int AppointmentsCount
        {
            get
            {
                return Module1.CQuotaResponseSet__GetAppointmentsCount(this._pResponseSet);
            }
        }

        public virtual unsafe int InterviewsRunningCount
        {
            get
            {
                return Module1.CQuotaResponseSet__GetInterviewsRunningCount(this._pResponseSet);
            }
        }

        /// <summary>
        /// This count and the three to-do and missing counts below are the only collection getters
        /// that depend on the root's IncludeRunningInterviews flag.
        /// </summary>
        public virtual unsafe int InterviewsObservedCount
        {
            get
            {
                return Module1.CQuotaResponseSet__GetInterviewsObservedCount(this._pResponseSet, this._Quota.IncludeRunningInterviews);
            }
        }

        public virtual unsafe int AvailableContactsCount
        {
            get
            {
                return Module1.CQuotaResponseSet__GetAvailableContactsCount(this._pResponseSet);
            }
        }

        public virtual unsafe int AvailableContactsForTelephonyCount
        {
            get
            {
                return Module1.CQuotaResponseSet__GetAvailableContactsForTelephonyCount(this._pResponseSet);
            }
        }

        public virtual unsafe int AvailableContactsForWebCount
        {
            get
            {
                return Module1.CQuotaResponseSet__GetAvailableContactsForWebCount(this._pResponseSet);
            }
        }

        /// <summary>
        /// The trailing false matches the value QuotaResponse passes for its own to-do and missing
        /// counts.
        /// </summary>
        public virtual unsafe int MinimumToDoCount
        {
            get
            {
                return Module1.CQuotaResponseSet__GetMinimumToDoCount(this._pResponseSet, this._Quota.IncludeRunningInterviews, false);
            }
        }

        public virtual unsafe int MaximumToDoCount
        {
            get
            {
                return Module1.CQuotaResponseSet__GetMaximumToDoCount(this._pResponseSet, this._Quota.IncludeRunningInterviews, false);
            }
        }

        public virtual unsafe int MissingContacts
        {
            get
            {
                return Module1.CQuotaResponseSet__GetMissingContacts(this._pResponseSet, this._Quota.IncludeRunningInterviews, false);
            }
        }

        /// <summary>
        /// Index-based enumerator that starts before the first item. It reads Count afresh on every
        /// step instead of tracking list versions.
        /// </summary>
        public class QuotaResponseIterator : IQuotaResponseIterator
        {
            private QuotaResponseCollection _collection;
            private int _index;

            public QuotaResponseIterator(QuotaResponseCollection collection)
            {
                this._collection = collection;
                // -1 means before the first element. MoveNext increments before comparing, so the
                // first call lands on position 0.
                this._index = -1;
            }

            private void DisposeManaged()
            {
            }

            /// <summary>
            /// Reading before the first MoveNext, or after MoveNext has returned false, uses index
            /// -1 or Count and throws ArgumentOutOfRangeException from the list.
            /// </summary>
            public virtual IQuotaResponse Current
            {
                get
                {
                    checked
                    {
                        return this._collection.get_Element(this._index);
                    }
                }
            }

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    checked
                    {
                        return this.Current;
                    }
                }
            }

            /// <summary>
            /// Increments even past the end, so each call after the end raises _index again. The
            /// result stays false as long as the list does not grow past the index.
            /// </summary>
            public virtual bool MoveNext()
            {
                checked
                {
                    this._index++;
                    return this._index < this._collection.Count;
                }
            }

            /// <summary>
            /// Returns to the start state, so the next MoveNext lands on position 0 again.
            /// </summary>
            public virtual void Reset()
            {
                checked
                {
                    this._index = -1;
                }
            }

            /// <summary>
            /// Nothing to release: DisposeManaged is empty, and the iterator holds only a
            /// collection reference and an index.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                checked
                {
                    if (disposing)
                    {
                        this.DisposeManaged();
                    }
                }
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
