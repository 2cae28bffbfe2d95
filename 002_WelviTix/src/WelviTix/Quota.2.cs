using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class Quota
    {
        public unsafe Quota()
        {
            _pQuota = new QuotaModel().Pointer;
        }

        public Quota(Quota source)
        {
            throw new NotImplementedException("issue 6");
        }

        private unsafe void OnFinalize()
        {
            if (_pQuota != null)
                NativeModel.Of<QuotaModel>(_pQuota).Free();
            _pQuota = null;
        }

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

        public virtual bool GetUpdate(ref QuotaUpdateType type, ref byte[] data, bool reset)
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

        public virtual bool QuotaVerify(ref IDictionary<int, ICollection<IQuotaIssue>> TokenIssues)
        {
            throw new NotImplementedException("issue 6");
        }

        public virtual void SetMaximumTargetEmpty()
        {
            throw new NotImplementedException("issue 6");
        }

        public virtual bool SingleTarget
        {
            get { throw new NotImplementedException("issue 6"); }
            set { throw new NotImplementedException("issue 6"); }
        }

        ISurvey IQuota.Survey
        {
            get { return Survey; }
            set { throw new NotImplementedException("issue 6"); }
        }

        public virtual bool Update(QuotaUpdateType type, byte[] data, ICollection<int> changedTokens)
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
