using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class InterviewWebInformation
    {
        unsafe string IInterviewWebInformation.Capabilities
        {
            get { return Capabilities; }
            set { ATL.AtlString.Set(global::Module1.dsu((global::CMasqueSaisie*)masqueSaisie), value); }
        }

        unsafe string IInterviewWebInformation.Identity
        {
            get { return Identity; }
            set { ATL.AtlString.Set(global::Module1.dsq((global::CMasqueSaisie*)masqueSaisie), value); }
        }

        unsafe string IInterviewWebInformation.Resolution
        {
            get { return Resolution; }
            set { ATL.AtlString.Set(global::Module1.dss((global::CMasqueSaisie*)masqueSaisie), value); }
        }
    }
}
