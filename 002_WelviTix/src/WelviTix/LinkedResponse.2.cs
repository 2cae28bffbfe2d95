using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class LinkedResponse
    {
        LinkedResponseVisibility ILinkedResponse.Visibility
        {
            get { return Visibility; }
            set { throw new NotImplementedException("issue 8"); }
        }
    }
}
