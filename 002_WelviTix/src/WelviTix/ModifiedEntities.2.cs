using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class ModifiedEntities
    {
        IEnumerable<IRouting> IModifiedEntities.Routings
        {
            get { throw new NotImplementedException("issue 9"); }
        }
    }
}
