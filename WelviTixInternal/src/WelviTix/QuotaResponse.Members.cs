/*
 * Wraps a native quota response line for editing. The constructor builds wrappers for the line's
 * child questions and for its Face and Web allocation records. Each interface setter writes the
 * value into the native model and then calls SetModified. The target setters change the target
 * type and one value while passing the current value of the other half back in.
 * QuotaResponseCollection wraps the lines of a response set in native order, choosing the wrapper
 * class by each line's kind.
 */
using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class QuotaResponse
    {
        /// <summary>
        /// Wraps a native response line with its child questions and the allocation records it
        /// already has.
        /// </summary>
        public unsafe QuotaResponse(Quota quota, CQuotaResponse* pResponse)
        {
            _Quota = quota;
            _pQuotaResponse = pResponse;
            // Model is read once here and serves for the token and for both allocation key sets.
            QuotaResponseModel m = Model;
            // The response record itself is passed as the set of its child questions, under the
            // response's token.
            _QuotaQuestions = new QuotaQuestionCollection(quota, m.Token, (CQuotaQuestionSet*)pResponse);
            // Each agent key already in the native Face map gets a wrapper for the record it
            // already has, and Web does the same on the next line.
            _AllocatedForFace = new QuotaAllocationCollection(this, CollectionType.Face, m.Face.Keys);
            _AllocatedForWeb = new QuotaAllocationCollection(this, CollectionType.Web, m.Web.Keys);
        }

        private unsafe QuotaResponseModel Model
        {
            get { return NativeModel.Of<QuotaResponseModel>(RawPointer); }
        }

        int IQuotaResponse.AppointmentsCount
        {
            get { return AppointmentsCount; }
            // The model is written before SetModified, so the new value is already in the record
            // when it is marked; every setter below keeps this order.
            set { Model.AppointmentsCount = value; SetModified(); }
        }

        int IQuotaResponse.AppointmentsInQuotaCount
        {
            get { return AppointmentsInQuotaCount; }
            set { Model.AppointmentsInQuotaCount = value; SetModified(); }
        }

        int IQuotaResponse.AvailableContactsCount
        {
            get { return AvailableContactsCount; }
            set { Model.AvailableContactsCount = value; SetModified(); }
        }

        int IQuotaResponse.AvailableContactsForTelephonyCount
        {
            get { return AvailableContactsForTelephonyCount; }
            set { Model.AvailableContactsForTelephonyCount = value; SetModified(); }
        }

        int IQuotaResponse.AvailableContactsForWebCount
        {
            get { return AvailableContactsForWebCount; }
            set { Model.AvailableContactsForWebCount = value; SetModified(); }
        }

        int IQuotaResponse.InterviewsCompletedCount
        {
            get { return InterviewsCompletedCount; }
            set { Model.InterviewsCompletedCount = value; SetModified(); }
        }

        int IQuotaResponse.InterviewsIncompletedCount
        {
            get { return InterviewsIncompletedCount; }
            set { Model.InterviewsIncompletedCount = value; SetModified(); }
        }

        int IQuotaResponse.InterviewsRunningCount
        {
            get { return InterviewsRunningCount; }
            set { Model.InterviewsRunningCount = value; SetModified(); }
        }

        int IQuotaResponse.MaximumTargetCount
        {
            get { return MaximumTargetCount; }
            // Switches the maximum target to Count and passes the current percentage back so it is
            // kept: with a percentage of 25.0, setting 40 calls SetMaximumTarget(Count, 40, 25.0).
            set { Model.SetMaximumTarget(QuotaTargetType.Count, value, MaximumTargetPercentage); SetModified(); }
        }

        double IQuotaResponse.MaximumTargetPercentage
        {
            get { return MaximumTargetPercentage; }
            // The mirror of the count setter: the type becomes Percentage and the current count is
            // passed back unchanged.
            set { Model.SetMaximumTarget(QuotaTargetType.Percentage, MaximumTargetCount, value); SetModified(); }
        }

        int IQuotaResponse.MinimumTargetCount
        {
            get { return MinimumTargetCount; }
            // Same pattern for the minimum target: the type becomes Count and the current minimum
            // percentage is kept.
            set { Model.SetMinimumTarget(QuotaTargetType.Count, value, MinimumTargetPercentage); SetModified(); }
        }

        double IQuotaResponse.MinimumTargetPercentage
        {
            get { return MinimumTargetPercentage; }
            set { Model.SetMinimumTarget(QuotaTargetType.Percentage, MinimumTargetCount, value); SetModified(); }
        }

        short IQuotaResponse.Priority
        {
            get { return Priority; }
            set { Model.Priority = value; SetModified(); }
        }

        public virtual void SetMaximumTargetEmpty()
        {
            // The Empty type is stored with both the count and the percentage set to zero.
            Model.SetMaximumTarget(QuotaTargetType.Empty, 0, 0);
            SetModified();
        }

        public virtual void SetMinimumTargetEmpty()
        {
            Model.SetMinimumTarget(QuotaTargetType.Empty, 0, 0);
            SetModified();
        }
    }

    partial class QuotaResponseCollection
    {
        /// <summary>
        /// Wraps each line of the native response set by its kind: numeric range, group or plain
        /// response.
        /// </summary>
        public unsafe QuotaResponseCollection(Quota quota, int token, CQuotaResponseSet* responseSet)
        {
            _Quota = quota;
            _token = token;
            _pResponseSet = responseSet;
            _lstResponses = new List<QuotaResponse>();
            // Lines are wrapped in the order the native set lists them, so list positions follow
            // that order; QuotaQuestion.ResetResponses builds a whole new collection after a move
            // or removal instead of patching this one.
            foreach (QuotaResponseModel r in NativeModel.Of<QuotaNodeModel>(responseSet).Responses)
            {
                // Numeric and group lines get their derived wrappers from typed pointers; any
                // other kind falls back to a plain QuotaResponse.
                if (r.Kind == QuotaNodeKind.ResponseNumeric)
                    _lstResponses.Add(new QuotaResponseNumeric(quota, (CQuotaResponseNumeric*)r.Block));
                else if (r.Kind == QuotaNodeKind.ResponseGroup)
                    _lstResponses.Add(new QuotaResponseGroup(quota, (CQuotaResponseGroup*)r.Block));
                else
                    _lstResponses.Add(new QuotaResponse(quota, r.Pointer));
            }
        }
    }
}
