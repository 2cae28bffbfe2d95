/*
 * Wraps native quota allocation records, each holding a minimum and a maximum target as a count
 * and as a percentage, and keeps them in sorted collections keyed by integer id. QuotaAllocation
 * holds a native pointer that it does not free, plus the quota node it belongs to. Each of its
 * four target setters clears the face and web allocation collections of the node's parent question
 * before writing the native value, provided that parent is a QuotaQuestion.
 * QuotaAllocationCollection builds wrappers on demand in CreateInternal and looks each native
 * record up through the response or quota that owns the collection. For a response, it first makes
 * sure the root quota has an entry for the same id. Entries are only added, never removed, because
 * Add, Remove and Clear all throw.
 */
namespace WelviTix
{
    using System;
    using System.Runtime.ExceptionServices;

    internal partial class QuotaAllocation : IQuotaAllocation, IDisposable
    {
        /// <summary>
        /// Native record read and written by every accessor. Dispose and the finalizer only set it
        /// to null, and after that every accessor throws NullReferenceException.
        /// </summary>
        private unsafe CQuotaAllocation* _pAllocation;
        /// <summary>
        /// Owning node. Its parent question is cleared before each target write, and the setters
        /// pass it to KeepQuotaNodeAlive after each write.
        /// </summary>
        private IQuotaNode _pNode;

        /// <summary>
        /// Stores both values without checking them. A null pAllocation does not fail here; the
        /// first accessor called later throws NullReferenceException instead.
        /// </summary>
        public unsafe QuotaAllocation(IQuotaNode pNode, CQuotaAllocation* pAllocation)
        {
            checked
            {
                this._pAllocation = pAllocation;
                this._pNode = pNode;
            }
        }

        /// <summary>
        /// The finalizer passes false, which routes to ReleaseNative. In this class both dispose
        /// paths do the same thing: they clear the two fields.
        /// </summary>
        ~QuotaAllocation()
        {
            this.Dispose(false);
        }

        private unsafe void DisposeManaged()
        {
            checked
            {
                this._pAllocation = null;
                this._pNode = null;
            }
        }

        /// <summary>
        /// No native memory is released here. Like DisposeManaged, it only drops the pointer and
        /// the node reference.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            checked
            {
                this._pAllocation = null;
                this._pNode = null;
            }
        }

        /// <summary>
        /// Hands the pointer to other wrappers in the assembly. The field is copied into a local
        /// first, so the null test and the return see the same value.
        /// </summary>
        internal unsafe CQuotaAllocation* RawPointer
        {
            get
            {
                CQuotaAllocation* pAllocation = this._pAllocation;
                checked
                {
                    if (pAllocation == null)
                    {
                        throw new NullReferenceException();
                    }

                    return pAllocation;
                }
            }
        }

        /// <summary>
        /// When the node's parent is a QuotaQuestion, sets both of that question's allocation
        /// collections to null. For any other parent, including a null one, nothing happens. A null
        /// pNode throws on the Parent access.
        /// </summary>
        public static void ResetAllocationWhenNecessary(IQuotaNode pNode)
        {
            checked
            {
                if (pNode.Parent is QuotaQuestion parent)
                {
                    parent.AllocatedForFace = null;
                    parent.AllocatedForWeb = null;
                }
            }
        }

        /// <summary>
        /// Instance form that uses the stored node. The setters below call the static form with
        /// that same node, which has the same effect.
        /// </summary>
        protected void ResetAllocationWhenNecessary()
        {
            checked
            {
                QuotaAllocation.ResetAllocationWhenNecessary(this._pNode);
            }
        }

        /// <summary>
        /// Reads straight from the native record on every access. The wrapper keeps no copy, so the
        /// getter never returns a stale value of its own.
        /// </summary>
        public unsafe virtual int MinimumTargetCount
        {
            get
            {
                CQuotaAllocation* pAllocation = this._pAllocation;
                checked
                {
                    if (pAllocation == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaAllocation__GetMinimumTargetCount(pAllocation);
                }
            }

            set
            {
                checked
                {
                    // The parent reset runs before the null check. With a disposed wrapper, the
                    // parent question's collections are therefore still cleared, and only then is
                    // the exception thrown.
                    QuotaAllocation.ResetAllocationWhenNecessary(this._pNode);
                    CQuotaAllocation* pAllocation = this._pAllocation;
                    if (pAllocation == null)
                    {
                        throw new NullReferenceException();
                    }

                    Module1.CQuotaAllocation__SetMinimumTargetCount(pAllocation, value);
                    // Calls KeepQuotaNodeAlive on the node after each write, then marks the node modified; all
                    // four target setters follow the same reset, write, KeepQuotaNodeAlive, mark order.
                    Module1.KeepQuotaNodeAlive(this._pNode);
                    this.SetModified();
                }
            }
        }

        /// <summary>
        /// Double-valued counterpart of MinimumTargetCount. The setter follows the same reset,
        /// write, keep-alive and mark sequence.
        /// </summary>
        public unsafe virtual double MinimumTargetPercentage
        {
            get
            {
                CQuotaAllocation* pAllocation = this._pAllocation;
                checked
                {
                    if (pAllocation == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaAllocation__GetMinimumTargetPercentage(pAllocation);
                }
            }

            set
            {
                checked
                {
                    QuotaAllocation.ResetAllocationWhenNecessary(this._pNode);
                    CQuotaAllocation* pAllocation = this._pAllocation;
                    if (pAllocation == null)
                    {
                        throw new NullReferenceException();
                    }

                    Module1.CQuotaAllocation__SetMinimumTargetPercentage(pAllocation, value);
                    Module1.KeepQuotaNodeAlive(this._pNode);
                    this.SetModified();
                }
            }
        }

        /// <summary>
        /// A plain method rather than a property. It has no setter counterpart and only reports the
        /// flag stored in the native record.
        /// </summary>
        public unsafe virtual bool IsMinimumTargetPercentage()
        {
            CQuotaAllocation* pAllocation = this._pAllocation;
            checked
            {
                if (pAllocation == null)
                {
                    throw new NullReferenceException();
                }

                return Module1.CQuotaAllocation__IsMinimumTargetPercentage(pAllocation);
            }
        }

        /// <summary>
        /// The two maximum setters use the same order as the minimum ones, so writing a maximum
        /// also clears the parent question's face and web collections.
        /// </summary>
        public unsafe virtual int MaximumTargetCount
        {
            get
            {
                CQuotaAllocation* pAllocation = this._pAllocation;
                checked
                {
                    if (pAllocation == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaAllocation__GetMaximumTargetCount(pAllocation);
                }
            }

            set
            {
                checked
                {
                    QuotaAllocation.ResetAllocationWhenNecessary(this._pNode);
                    CQuotaAllocation* pAllocation = this._pAllocation;
                    if (pAllocation == null)
                    {
                        throw new NullReferenceException();
                    }

                    Module1.CQuotaAllocation__SetMaximumTargetCount(pAllocation, value);
                    Module1.KeepQuotaNodeAlive(this._pNode);
                    this.SetModified();
                }
            }
        }

        public unsafe virtual double MaximumTargetPercentage
        {
            get
            {
                CQuotaAllocation* pAllocation = this._pAllocation;
                checked
                {
                    if (pAllocation == null)
                    {
                        throw new NullReferenceException();
                    }

                    return Module1.CQuotaAllocation__GetMaximumTargetPercentage(pAllocation);
                }
            }

            set
            {
                checked
                {
                    QuotaAllocation.ResetAllocationWhenNecessary(this._pNode);
                    CQuotaAllocation* pAllocation = this._pAllocation;
                    if (pAllocation == null)
                    {
                        throw new NullReferenceException();
                    }

                    Module1.CQuotaAllocation__SetMaximumTargetPercentage(pAllocation, value);
                    Module1.KeepQuotaNodeAlive(this._pNode);
                    this.SetModified();
                }
            }
        }

        public unsafe virtual bool IsMaximumTargetPercentage()
        {
            CQuotaAllocation* pAllocation = this._pAllocation;
            checked
            {
                if (pAllocation == null)
                {
                    throw new NullReferenceException();
                }

                return Module1.CQuotaAllocation__IsMaximumTargetPercentage(pAllocation);
            }
        }

        /// <summary>
        /// disposing is true when called from Dispose() and false when called from the finalizer.
        /// Both branches leave the two fields null, so a second call has nothing left to clear.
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

        /// <summary>
        /// SuppressFinalize after the explicit dispose stops the finalizer from running
        /// Dispose(false) afterwards.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }


    internal partial class QuotaAllocationCollection : IQuotaAllocationCollection
    {
        /// <summary>
        /// Sorted by id, so enumeration, Keys and Values always come out in ascending id order.
        /// </summary>
        private System.Collections.Generic.SortedDictionary<int, IQuotaAllocation> _sdicAllocation;
        private IQuotaNode _pNode;
        /// <summary>
        /// Face or Web. CreateInternal uses it to choose which native lookup builds new entries
        /// and, for a response owner, which root collection is filled first.
        /// </summary>
        private CollectionType _eCollectionType;

        /// <summary>
        /// Starts empty. Nothing is loaded from the native side here; entries appear only when
        /// CreateInternal is asked for an id.
        /// </summary>
        public QuotaAllocationCollection(IQuotaNode pNode, CollectionType eCollectionType)
        {
            checked
            {
                this._sdicAllocation = new System.Collections.Generic.SortedDictionary<int, IQuotaAllocation>();
                this._pNode = pNode;
                this._eCollectionType = eCollectionType;
                // Calls KeepQuotaNodeAlive on the node whenever a collection is built, including through the copy
                // constructor.
                Module1.KeepQuotaNodeAlive(pNode);
            }
        }

        /// <summary>
        /// Shallow copy: the new dictionary holds the same QuotaAllocation objects, so writing a
        /// target through either collection changes the one shared wrapper and its native record.
        /// The node and collection type come from the source, not from whoever assigns the copy.
        /// </summary>
        public QuotaAllocationCollection(QuotaAllocationCollection allocationCollection)
        {
            checked
            {
                this._pNode = allocationCollection._pNode;
                this._eCollectionType = allocationCollection._eCollectionType;
                this._sdicAllocation = new System.Collections.Generic.SortedDictionary<int, IQuotaAllocation>(allocationCollection._sdicAllocation);
                Module1.KeepQuotaNodeAlive(this._pNode);
            }
        }

        public virtual int Count
        {
            get
            {
                checked
                {
                    return this._sdicAllocation.Count;
                }
            }
        }

        /// <summary>
        /// Returns false. The collection grows only through Create, CreateInternal and the indexer
        /// setter; Add, Remove and Clear throw.
        /// </summary>
        public virtual bool IsReadOnly
        {
            get
            {
                checked
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// A missing token makes the SortedDictionary throw KeyNotFoundException. ContainsKey or
        /// TryGetValue can probe without that exception.
        /// </summary>
        public virtual IQuotaAllocation this[int token]
        {
            get
            {
                checked
                {
                    return this._sdicAllocation[token];
                }
            }

            // Assignment never replaces the stored object; it gets or creates the entry for the
            // token and copies the four target values into it. Each copied value goes through the
            // QuotaAllocation setters, so the parent cache reset and KeepQuotaNodeAlive run four times.
            set
            {
                checked
                {
                    // CreateInternal returns the existing entry when the token is already present,
                    // so this setter never creates a second entry for the same token.
                    IQuotaAllocation allocation = this.CreateInternal(token);
                    allocation.MinimumTargetCount = value.MinimumTargetCount;
                    allocation.MinimumTargetPercentage = value.MinimumTargetPercentage;
                    allocation.MaximumTargetCount = value.MaximumTargetCount;
                    allocation.MaximumTargetPercentage = value.MaximumTargetPercentage;
                }
            }
        }

        /// <summary>
        /// Refused with NotSupportedException. Entries enter only through CreateInternal, which
        /// builds each wrapper itself.
        /// </summary>
        public virtual void Add(int key, IQuotaAllocation item)
        {
            checked
            {
                throw new NotSupportedException("The QuotaAllocationCollection is read-only.");
            }
        }

        public virtual void Add(System.Collections.Generic.KeyValuePair<int, IQuotaAllocation> item)
        {
            checked
            {
                throw new NotSupportedException("The QuotaAllocationCollection is read-only.");
            }
        }

        public virtual void Clear()
        {
            checked
            {
                throw new NotSupportedException("The QuotaAllocationCollection is read-only.");
            }
        }

        /// <summary>
        /// Matches on the key first and then on the reference identity of the value. Example: id 7
        /// is stored with object A; Contains((7, A)) is true, while Contains((7, B)) is false even
        /// if B holds the same targets.
        /// </summary>
        public virtual bool Contains(System.Collections.Generic.KeyValuePair<int, IQuotaAllocation> item)
        {
            checked
            {
                if (!this._sdicAllocation.ContainsKey(item.Key))
                {
                    return false;
                }

                return this._sdicAllocation[item.Key] == item.Value;
            }
        }

        public virtual bool ContainsKey(int idAgent)
        {
            checked
            {
                return this._sdicAllocation.ContainsKey(idAgent);
            }
        }

        /// <summary>
        /// A linear scan over the values using the default equality comparer, which for these
        /// wrappers means reference equality unless they override Equals.
        /// </summary>
        public virtual bool ContainsValue(IQuotaAllocation item)
        {
            checked
            {
                return this._sdicAllocation.ContainsValue(item);
            }
        }

        /// <summary>
        /// Checks run in this order: null array, index outside 0..Length, then room. Example:
        /// Length 5, arrayIndex 3 and Count 3 give 5 - 3 = 2 &lt; 3, so ArgumentException is
        /// thrown. arrayIndex 5 with Count 0 passes and copies nothing.
        /// </summary>
        public virtual void CopyTo(System.Collections.Generic.KeyValuePair<int, IQuotaAllocation>[] array, int arrayIndex)
        {
            checked
            {
                if (array == null)
                {
                    throw new ArgumentNullException();
                }

                if (arrayIndex >= 0 && arrayIndex <= array.Length)
                {
                    if (array.Length - arrayIndex < this._sdicAllocation.Count)
                    {
                        throw new ArgumentException();
                    }

                    this._sdicAllocation.CopyTo(array, arrayIndex);
                }
                else
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Public way to add an id. It refuses when the owning node is a QuotaQuestion and marks a
        /// QuotaResponse owner modified before building. Any other owner goes straight to
        /// CreateInternal. For an id already present it returns the existing entry, but a response
        /// owner is still marked modified.
        /// </summary>
        public virtual IQuotaAllocation Create(int idAgent)
        {
            checked
            {
                if (this._pNode is QuotaQuestion)
                {
                    throw new NotSupportedException("The QuotaAllocationCollection for QuotaQuestion is read-only.");
                }

                (this._pNode as QuotaResponse)?.SetModified();
                return this.CreateInternal(idAgent);
            }
        }


        public virtual bool Remove(int idAgent)
        {
            checked
            {
                throw new NotSupportedException("The QuotaAllocationCollection is read-only.");
            }
        }

        public virtual bool Remove(System.Collections.Generic.KeyValuePair<int, IQuotaAllocation> item)
        {
            checked
            {
                throw new NotSupportedException("The QuotaAllocationCollection is read-only.");
            }
        }

        /// <summary>
        /// item is set to null when the id is absent.
        /// </summary>
        public virtual bool TryGetValue(int idAgent, out IQuotaAllocation item)
        {
            checked
            {
                return this._sdicAllocation.TryGetValue(idAgent, out item);
            }
        }

        /// <summary>
        /// A live view: ids that CreateInternal adds later also appear in a Keys reference obtained
        /// earlier.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<int> Keys
        {
            get
            {
                checked
                {
                    return this._sdicAllocation.Keys;
                }
            }
        }

        public virtual System.Collections.Generic.ICollection<IQuotaAllocation> Values
        {
            get
            {
                checked
                {
                    return this._sdicAllocation.Values;
                }
            }
        }

        /// <summary>
        /// Enumerates in ascending id order. If CreateInternal adds an entry during enumeration,
        /// the next MoveNext throws InvalidOperationException.
        /// </summary>
        public System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<int, IQuotaAllocation>> GetEnumerator()
        {
            checked
            {
                return this._sdicAllocation.GetEnumerator();
            }
        }

        /// <summary>
        /// Virtual hook behind the non-generic IEnumerable path. It returns the same sorted
        /// enumerator as the generic form.
        /// </summary>
        public virtual System.Collections.IEnumerator GetEnumeratorBase()
        {
            checked
            {
                return this.GetEnumerator();
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumeratorBase();
        }

        /// <summary>
        /// Returns the entry for idAgent and builds it on the first request. The branch depends on
        /// the runtime type of the owning node. A response fetches its native record after ensuring
        /// the root has an entry. A quota fetches its own record and then marks itself. Any other
        /// node gets a wrapper built from the node alone.
        /// </summary>
        internal unsafe IQuotaAllocation CreateInternal(int idAgent)
        {
            checked
            {
                if (this._sdicAllocation == null)
                {
                    return null;
                }

                // Ids already present skip every native call, so repeated requests neither create
                // nor mark anything.
                if (!this._sdicAllocation.ContainsKey(idAgent))
                {
                    IQuotaAllocation allocation = null;
                    switch (this._pNode)
                    {
                        case QuotaResponse quotaResponse:
                        {
                            switch (this._eCollectionType)
                            {
                                case CollectionType.Face:
                                {
                                    // Makes sure the root quota's face collection holds this id
                                    // before the response's own record is fetched. The root's
                                    // Create applies its own owner checks, so any exception it
                                    // raises surfaces here.
                                    if (!quotaResponse.Root.AllocatedForFace.ContainsKey(idAgent))
                                    {
                                        quotaResponse.Root.AllocatedForFace.Create(idAgent);
                                        Module1.KeepQuotaNodeAlive(quotaResponse.Root);
                                    }

                                    // The final true argument is passed to the native lookup for
                                    // both face and web; CQuotaResponse__GetFaceAllocation and CQuotaResponse__GetWebAllocation serve the response, CQuota__GetFaceAllocation and
                                    // CQuota__GetWebAllocation serve the quota.
                                    allocation = new QuotaAllocation(this._pNode, Module1.CQuotaResponse__GetFaceAllocation(quotaResponse.RawPointer, idAgent, true));
                                    break;
                                }

                                case CollectionType.Web:
                                {
                                    // Same step as the face branch, but against the root's web
                                    // collection.
                                    if (!quotaResponse.Root.AllocatedForWeb.ContainsKey(idAgent))
                                    {
                                        quotaResponse.Root.AllocatedForWeb.Create(idAgent);
                                        Module1.KeepQuotaNodeAlive(quotaResponse.Root);
                                    }

                                    allocation = new QuotaAllocation(this._pNode, Module1.CQuotaResponse__GetWebAllocation(quotaResponse.RawPointer, idAgent, true));
                                    break;
                                }
                            }

                            break;
                        }

                        // Quota owner: the native record is fetched directly, with no root
                        // collection step.
                        case Quota quota:
                        {
                            switch (this._eCollectionType)
                            {
                                case CollectionType.Face:
                                {
                                    allocation = new QuotaAllocation(this._pNode, Module1.CQuota__GetFaceAllocation(quota.RawPointer, idAgent, true));
                                    break;
                                }

                                case CollectionType.Web:
                                {
                                    allocation = new QuotaAllocation(this._pNode, Module1.CQuota__GetWebAllocation(quota.RawPointer, idAgent, true));
                                    break;
                                }
                            }

                            // Calls CQuota__MarkModified with 0 on the quota after adding an allocation at quota
                            // level; SetModified passes the response's own value to the same call.
                            Module1.CQuota__MarkModified(quota.RawPointer, 0);
                            break;
                        }

                        // Reached for any owner that is neither a QuotaResponse nor a Quota. The
                        // wrapper gets the node, and no native lookup happens in this method.
                        default:
                        {
                            allocation = new QuotaAllocation(this._pNode);
                            break;
                        }
                    }

                    // If the collection type matched neither Face nor Web, allocation is still
                    // null at this point, and null is stored under the id.
                    this._sdicAllocation.Add(idAgent, allocation);
                }

                // Reads back through the dictionary, so new and existing ids are returned the same
                // way.
                return this._sdicAllocation[idAgent];
            }
        }
    }
}
