using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class QuotaQuestionCollection
    {
        public virtual bool Remove(IQuotaQuestion item)
        {
            throw new NotImplementedException("issue 6");
        }

        public virtual IQuotaQuestion Create(int QuestionId)
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
