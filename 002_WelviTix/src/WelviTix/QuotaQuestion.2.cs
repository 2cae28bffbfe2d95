using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class QuotaQuestion
    {
        public virtual IQuotaResponseGroup CreateResponseGroup(string strName)
        {
            throw new NotImplementedException("issue 6");
        }

        public virtual IQuotaResponseNumeric CreateResponseNumeric(int nTargetToken, double dRangeMin, double dRangeMax)
        {
            throw new NotImplementedException("issue 6");
        }

        public virtual int MoveResponse(int sourceToken, int targetToken)
        {
            throw new NotImplementedException("issue 6");
        }

        public virtual bool RemoveResponseNumeric(int nToken)
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
