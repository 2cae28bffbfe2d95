using System;

namespace WelviTix
{
    partial class QuotaAllocation
    {
        /// <summary>
        /// An allocation for a node that is neither a quota nor a response line; it allocates its
        /// own native record.
        /// </summary>
        public QuotaAllocation(IQuotaNode node)
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
