using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class RoutingCaption
    {
        public virtual string Value
        {
            get { throw new NotImplementedException("issue 10"); }
            set { throw new NotImplementedException("issue 10"); }
        }
    }
}
