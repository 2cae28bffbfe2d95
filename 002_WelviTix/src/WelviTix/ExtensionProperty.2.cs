using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class ExtensionProperty
    {
        public virtual bool IsInherited
        {
            get { throw new NotImplementedException("issue 9"); }
        }
    }
}
