using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class Quota
    {
        public unsafe Quota()
        {
            _pQuota = new QuotaModel().Pointer;
            Build();
        }

        /// <summary>
        /// A deep copy: the source's tree, lines, values and settings, tokens and revision
        /// included, and its survey.
        /// </summary>
        public Quota(Quota source) : this()
        {
            _Survey = source._Survey;
            Update(QuotaModel.AllUpdates, source.Model.Write(QuotaModel.AllUpdates, null), null);
        }

        private unsafe void OnFinalize()
        {
            if (_pQuota != null)
                NativeModel.Of<QuotaModel>(_pQuota).Free();
            _pQuota = null;
        }

        private unsafe QuotaModel Model
        {
            get { return NativeModel.Of<QuotaModel>(RawPointer); }
        }

        /// <summary>
        /// Builds the wrappers over the native tree: the root's allocations first, since the
        /// response lines' allocations look them up, then the questions.
        /// </summary>
        private unsafe void Build()
        {
            _AllocatedForFace = new QuotaAllocationCollection(this, CollectionType.Face, Model.Face.Keys);
            _AllocatedForWeb = new QuotaAllocationCollection(this, CollectionType.Web, Model.Web.Keys);
            _QuotaQuestions = new QuotaQuestionCollection(this, 0, (CQuotaQuestionSet*)RawPointer);
        }

        /// <summary>
        /// Records the root as modified (token 0) when the quota tracks changes.
        /// </summary>
        private unsafe void SetModified()
        {
            Module1.CQuota__MarkModified(RawPointer, 0);
        }

        int IQuota.AppointmentsCount
        {
            get { return AppointmentsCount; }
            set { Model.AppointmentsCount = value; SetModified(); }
        }

        int IQuota.AppointmentsInQuotaCount
        {
            get { return AppointmentsInQuotaCount; }
            set { Model.AppointmentsInQuotaCount = value; SetModified(); }
        }

        int IQuota.AvailableContactsCount
        {
            get { return AvailableContactsCount; }
            set { Model.AvailableContactsCount = value; SetModified(); }
        }

        int IQuota.AvailableContactsForTelephonyCount
        {
            get { return AvailableContactsForTelephonyCount; }
            set { Model.AvailableContactsForTelephonyCount = value; SetModified(); }
        }

        int IQuota.AvailableContactsForWebCount
        {
            get { return AvailableContactsForWebCount; }
            set { Model.AvailableContactsForWebCount = value; SetModified(); }
        }

        /// <summary>
        /// The bytes of the sections type names (see QuotaModel.Write), type narrowed to those
        /// written; false and null data when there is nothing to give. reset starts a new
        /// revision and clears the tracked changes.
        /// </summary>
        public virtual bool GetUpdate(ref QuotaUpdateType type, ref byte[] data, bool reset)
        {
            data = Model.GetUpdate(ref type, reset);
            return data != null;
        }

        int IQuota.InterviewsCompletedCount
        {
            get { return InterviewsCompletedCount; }
            set { Model.InterviewsCompletedCount = value; SetModified(); }
        }

        int IQuota.InterviewsIncompletedCount
        {
            get { return InterviewsIncompletedCount; }
            set { Model.InterviewsIncompletedCount = value; SetModified(); }
        }

        int IQuota.InterviewsRunningCount
        {
            get { return InterviewsRunningCount; }
            set { Model.InterviewsRunningCount = value; SetModified(); }
        }

        int IQuota.MaximumTargetCount
        {
            get { return MaximumTargetCount; }
            set { Model.SetMaximumTarget(QuotaTargetType.Count, value, MaximumTargetPercentage); SetModified(); }
        }

        double IQuota.MaximumTargetPercentage
        {
            get { return MaximumTargetPercentage; }
            set { Model.SetMaximumTarget(QuotaTargetType.Percentage, MaximumTargetCount, value); SetModified(); }
        }

        int IQuota.MinimumTargetCount
        {
            get { return MinimumTargetCount; }
            set { Model.SetMinimumTarget(QuotaTargetType.Count, value, 0); SetModified(); }
        }

        /// <summary>
        /// Adds to TokenIssues (made when null), under each node's token, the issues of the lines
        /// whose targets cannot all be met and of the questions and lines that do not match the
        /// survey; true when there is none.
        /// </summary>
        public virtual unsafe bool QuotaVerify(ref IDictionary<int, ICollection<IQuotaIssue>> TokenIssues)
        {
            IDictionary<int, ICollection<IQuotaIssue>> issues = TokenIssues ?? new Dictionary<int, ICollection<IQuotaIssue>>();
            bool valid = true;
            Model.Verify(_Survey, delegate (int token, QuotaIssueType type, int details)
            {
                QuotaIssue issue = new QuotaIssue(FindNode(token, true));
                issue.RawPointer->type = (int)type;
                issue.RawPointer->details = details;
                if (!issues.ContainsKey(token))
                    issues[token] = new List<IQuotaIssue>();
                issues[token].Add(issue);
                valid = false;
            });
            TokenIssues = issues;
            return valid;
        }

        public virtual void SetMaximumTargetEmpty()
        {
            Model.SetMaximumTarget(QuotaTargetType.Empty, 0, 0);
            SetModified();
        }

        public virtual bool SingleTarget
        {
            get { return Model.SingleTarget; }
            set { Model.SingleTarget = value; SetModified(); }
        }

        ISurvey IQuota.Survey
        {
            get { return Survey; }
            set { _Survey = value; }
        }

        /// <summary>
        /// Reads what another quota's GetUpdate gave with the same type and rebuilds the wrappers;
        /// the tokens of the lines read go to changedTokens (may be null). False when the update
        /// names a line this tree does not hold: a Tree update is needed first.
        /// </summary>
        public virtual bool Update(QuotaUpdateType type, byte[] data, ICollection<int> changedTokens)
        {
            bool result = Model.Update(type, data, changedTokens);
            Build();
            return result;
        }
    }
}
