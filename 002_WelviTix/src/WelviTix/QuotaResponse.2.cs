using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class QuotaResponse
    {
        int IQuotaResponse.AppointmentsCount
        {
            get { return AppointmentsCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuotaResponse.AppointmentsInQuotaCount
        {
            get { return AppointmentsInQuotaCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuotaResponse.AvailableContactsCount
        {
            get { return AvailableContactsCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuotaResponse.AvailableContactsForTelephonyCount
        {
            get { return AvailableContactsForTelephonyCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuotaResponse.AvailableContactsForWebCount
        {
            get { return AvailableContactsForWebCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuotaResponse.InterviewsCompletedCount
        {
            get { return InterviewsCompletedCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuotaResponse.InterviewsIncompletedCount
        {
            get { return InterviewsIncompletedCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuotaResponse.InterviewsRunningCount
        {
            get { return InterviewsRunningCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuotaResponse.MaximumTargetCount
        {
            get { return MaximumTargetCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        double IQuotaResponse.MaximumTargetPercentage
        {
            get { return MaximumTargetPercentage; }
            set { throw new NotImplementedException("issue 6"); }
        }

        int IQuotaResponse.MinimumTargetCount
        {
            get { return MinimumTargetCount; }
            set { throw new NotImplementedException("issue 6"); }
        }

        double IQuotaResponse.MinimumTargetPercentage
        {
            get { return MinimumTargetPercentage; }
            set { throw new NotImplementedException("issue 6"); }
        }

        short IQuotaResponse.Priority
        {
            get { return Priority; }
            set { throw new NotImplementedException("issue 6"); }
        }

        public virtual void SetMaximumTargetEmpty()
        {
            throw new NotImplementedException("issue 6");
        }

        public virtual void SetMinimumTargetEmpty()
        {
            throw new NotImplementedException("issue 6");
        }
    }

    partial class QuotaResponseCollection
    {
        public unsafe QuotaResponseCollection(Quota quota, int token, CQuotaResponseSet* responseSet)
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
