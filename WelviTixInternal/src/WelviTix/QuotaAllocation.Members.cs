using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class QuotaAllocation
    {
        /// <summary>
        /// An allocation for a node that is neither a quota nor a response line; it allocates its
        /// own native record.
        /// </summary>
        public unsafe QuotaAllocation(IQuotaNode node) : this(node, (CQuotaAllocation*)new QuotaAllocationModel().Block)
        {
        }

        /// <summary>
        /// Marks the node owning the record (the root is token 0) as modified when the quota
        /// tracks changes.
        /// </summary>
        private unsafe void SetModified()
        {
            Module1.CQuota__MarkModified(((Quota)_pNode.Root).RawPointer, _pNode.Token);
        }
    }

    partial class QuotaAllocationCollection
    {
        /// <summary>
        /// A collection holding the native records the node already has for these agents.
        /// </summary>
        internal QuotaAllocationCollection(IQuotaNode pNode, CollectionType eCollectionType, IEnumerable<int> agents) : this(pNode, eCollectionType)
        {
            foreach (int agent in agents)
                CreateInternal(agent);
        }
    }
}
