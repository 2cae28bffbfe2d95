using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class InterviewWebInformation
    {
        string IInterviewWebInformation.Capabilities
        {
            get { return Capabilities; }
            set { throw new NotImplementedException("issue 11"); }
        }

        string IInterviewWebInformation.Identity
        {
            get { return Identity; }
            set { throw new NotImplementedException("issue 11"); }
        }

        string IInterviewWebInformation.Resolution
        {
            get { return Resolution; }
            set { throw new NotImplementedException("issue 11"); }
        }
    }
}
