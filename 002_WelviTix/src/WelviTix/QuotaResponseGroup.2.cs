using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class QuotaResponseGroup
    {
        string IQuotaResponseGroup.Name
        {
            get { return Name; }
            set { throw new NotImplementedException("issue 6"); }
        }
    }
}
