using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class QuotaQuestion
    {
        IQuotaResponseGroup IQuotaQuestion.CreateResponseGroup(string strName)
        {
            throw new NotImplementedException("issue 6");
        }

        IQuotaResponseNumeric IQuotaQuestion.CreateResponseNumeric(int nTargetToken, double dRangeMin, double dRangeMax)
        {
            throw new NotImplementedException("issue 6");
        }

        int IQuotaQuestion.MoveResponse(int sourceToken, int targetToken)
        {
            throw new NotImplementedException("issue 6");
        }

        bool IQuotaQuestion.RemoveResponseNumeric(int nToken)
        {
            throw new NotImplementedException("issue 6");
        }

        QuestionImportationClosedMatchingType IQuotaQuestion.QuestionClosedImportationType
        {
            get { throw new NotImplementedException("issue 6"); }
        }
    }
}
