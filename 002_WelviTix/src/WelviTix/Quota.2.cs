using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class Quota
    {
        int IQuota.AppointmentsCount
        {
            get { return AppointmentsCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuota.AppointmentsInQuotaCount
        {
            get { return AppointmentsInQuotaCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuota.AvailableContactsCount
        {
            get { return AvailableContactsCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuota.AvailableContactsForTelephonyCount
        {
            get { return AvailableContactsForTelephonyCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuota.AvailableContactsForWebCount
        {
            get { return AvailableContactsForWebCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        bool IQuota.GetUpdate(ref QuotaUpdateType type, ref byte[] data, bool reset)
        {
            throw new NotImplementedException("issue 6");
        }

        int IQuota.InterviewsCompletedCount
        {
            get { return InterviewsCompletedCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuota.InterviewsIncompletedCount
        {
            get { return InterviewsIncompletedCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuota.InterviewsRunningCount
        {
            get { return InterviewsRunningCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuota.MaximumTargetCount
        {
            get { return MaximumTargetCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        double IQuota.MaximumTargetPercentage
        {
            get { return MaximumTargetPercentage; }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuota.MinimumTargetCount
        {
            get { return MinimumTargetCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        bool IQuota.QuotaVerify(ref IDictionary<int, ICollection<IQuotaIssue>> TokenIssues)
        {
            throw new NotImplementedException("issue 6");
        }

        void IQuota.SetMaximumTargetEmpty()
        {
            throw new NotImplementedException("issue 6");
        }

        bool IQuota.SingleTarget
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }

        ISurvey IQuota.Survey
        {
            get { return Survey; }
            set { throw new NotImplementedException("issue 6"); }
        }

        bool IQuota.Update(QuotaUpdateType type, byte[] data, ICollection<int> changedTokens)
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
