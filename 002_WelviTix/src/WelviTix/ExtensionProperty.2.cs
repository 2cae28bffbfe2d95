using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class ExtensionProperty
    {
        bool IExtensionProperty.IsInherited
        {
            get { throw new NotImplementedException("issue 9"); }
        }
    }
}
