using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class QuotaQuestion
    {
        private unsafe QuotaQuestionModel Model
        {
            get { return NativeModel.Of<QuotaQuestionModel>(RawPointer); }
        }

        public virtual unsafe IQuotaResponseGroup CreateResponseGroup(string strName)
        {
            QuotaResponseGroup group = new QuotaResponseGroup(_Quota, (CQuotaResponseGroup*)Model.AddResponseGroup(strName).Block);
            _QuotaResponses.AddResponseGroup(group);
            return group;
        }

        /// <summary>
        /// Adds the range line to the question (nTargetToken is its token) or to one of its
        /// groups.
        /// </summary>
        public virtual unsafe IQuotaResponseNumeric CreateResponseNumeric(int nTargetToken, double dRangeMin, double dRangeMax)
        {
            QuotaResponseGroup group = GroupOrThis(nTargetToken);
            QuotaNodeModel set = group == null ? Model : NativeModel.Of<QuotaNodeModel>(group.RawPointer);
            QuotaResponseNumeric numeric = new QuotaResponseNumeric(_Quota, (CQuotaResponseNumeric*)set.AddResponseNumeric(dRangeMin, dRangeMax).Block);
            if (group == null)
                _QuotaResponses.AddResponseNumeric(numeric);
            else
                group.AddResponseNumeric(numeric);
            return numeric;
        }

        /// <summary>
        /// Moves a line of the question to the end of the question's lines (targetToken is its
        /// token) or of one of its groups; gives the line's position there.
        /// </summary>
        public virtual int MoveResponse(int sourceToken, int targetToken)
        {
            if (!(FindNode(sourceToken, true) is QuotaResponse))
                throw new ArgumentException("Token not a response");
            GroupOrThis(targetToken);
            int position = Model.Root.MoveResponse(sourceToken, targetToken);
            ResetResponses();
            return position;
        }

        public virtual bool RemoveResponseNumeric(int nToken)
        {
            if (!(FindNode(nToken, true) is IQuotaResponseNumeric))
                throw new ArgumentException("Token not a numeric response");
            Model.Root.RemoveResponse(nToken);
            ResetResponses();
            return true;
        }

        /// <summary>
        /// The group with this token, or null for the question's own token; any other token
        /// throws ArgumentException.
        /// </summary>
        private QuotaResponseGroup GroupOrThis(int token)
        {
            if (token == Token)
                return null;
            QuotaResponseGroup group = FindNode(token, true) as QuotaResponseGroup;
            if (group == null)
                throw new ArgumentException("Token not a group");
            return group;
        }

        private unsafe void ResetResponses()
        {
            _QuotaResponses = new QuotaResponseCollection(_Quota, Token, (CQuotaResponseSet*)RawPointer);
            _AllocatedForFace = null;
            _AllocatedForWeb = null;
        }
    }
}
