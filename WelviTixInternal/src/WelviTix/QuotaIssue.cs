/*
 * Wraps an 8-byte native quota issue record. Its first int is read as the issue type and its
 * second int as detail data. The wrapper either adopts a record the caller hands in, or allocates
 * and constructs one itself. Either way it frees the record with the 8-byte delete when disposed
 * or finalized.
 */
namespace WelviTix
{
    using System;
    using System.Runtime.ExceptionServices;

    internal class QuotaIssue : IQuotaIssue, IDisposable
    {
        /// <summary>
        /// Freed on both dispose paths through ReleaseNative, whichever constructor supplied it.
        /// </summary>
        private unsafe CQuotaIssue* _pIssue;
        private IQuotaNode _pNode;

        public unsafe QuotaIssue(IQuotaNode pNode, CQuotaIssue* pIssue)
        {
            checked
            {
                this._pIssue = pIssue;
                this._pNode = pNode;
            }
        }

        /// <summary>
        /// Allocates 8 bytes and constructs the record in place. The constructed flag stays false
        /// only if construction throws; the finally block then frees the raw memory before the
        /// exception leaves. A null allocation result skips construction and leaves _pIssue null.
        /// </summary>
        public unsafe QuotaIssue(IQuotaNode pNode)
        {
            checked
            {
                CQuotaIssue* pNew = (CQuotaIssue*)Module1.@new(8u);
                bool constructed = false;
                CQuotaIssue* pIssue;
                try
                {
                    pIssue = (pNew != null) ? Module1.CQuotaIssue__Construct(pNew) : null;
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        Module1.delete(pNew, 8u);
                    }
                }

                this._pIssue = pIssue;
                this._pNode = pNode;
            }
        }

        ~QuotaIssue()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Unlike the allocation and response wrappers, the managed path here also frees native
        /// memory, because it forwards to ReleaseNative.
        /// </summary>
        private void DisposeManaged()
        {
            this.ReleaseNative();
        }

        private unsafe void ReleaseNative()
        {
            checked
            {
                Module1.delete(this._pIssue, 8u);
                this._pIssue = null;
                this._pNode = null;
            }
        }

        internal unsafe CQuotaIssue* RawPointer
        {
            get
            {
                CQuotaIssue* pIssue = this._pIssue;
                checked
                {
                    if (pIssue == null)
                    {
                        throw new NullReferenceException();
                    }

                    return pIssue;
                }
            }
        }

        public virtual unsafe QuotaIssueType Type
        {
            get
            {
                CQuotaIssue* pIssue = this._pIssue;
                checked
                {
                    if (pIssue == null)
                    {
                        throw new NullReferenceException();
                    }

                    // Offset 0 holds the type as an int. A value that matches no enum member is
                    // returned unchanged by the cast.
                    return (QuotaIssueType)(*(int*)pIssue);
                }
            }
        }

        public virtual unsafe int Details
        {
            get
            {
                CQuotaIssue* pIssue = this._pIssue;
                checked
                {
                    if (pIssue == null)
                    {
                        throw new NullReferenceException();
                    }

                    // The int right after the type, at byte offset 4; together the two ints fill
                    // the 8-byte record.
                    return *(int*)((byte*)pIssue + 4);
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                checked
                {
                    this.ReleaseNative();
                }
            }
        }

        /// <summary>
        /// SuppressFinalize after freeing stops the finalizer from calling ReleaseNative again on
        /// this object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
