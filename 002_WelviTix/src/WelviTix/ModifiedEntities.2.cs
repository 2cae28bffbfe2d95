using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class ModifiedEntities
    {
        public virtual IEnumerable<IRouting> Routings
        {
            get { throw new NotImplementedException("issue 9"); }
        }
    }
}
