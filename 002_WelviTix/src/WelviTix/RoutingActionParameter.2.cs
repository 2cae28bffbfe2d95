using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class RoutingActionParameter
    {
        string IRoutingActionParameter.Value
        {
            get { return Value; }
            set { throw new NotImplementedException("issue 10"); }
        }
    }
}
