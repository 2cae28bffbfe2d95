using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class QuotaQuestionCollection
    {
        bool ICollection<IQuotaQuestion>.Remove(IQuotaQuestion item)
        {
            throw new NotImplementedException("issue 6");
        }

        IQuotaQuestion IQuotaQuestionCollection.Create(int QuestionId)
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
