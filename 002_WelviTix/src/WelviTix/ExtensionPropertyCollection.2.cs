using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class ExtensionPropertyCollection
    {
        partial class ExtensionPropertyIterator
        {
            public bool MoveNext()
            {
                throw new NotImplementedException("issue 9");
            }
        }

        public virtual bool Contains(string name)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual IExtensionProperty Create(string name, string value)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual IEnumerable<IExtensionProperty> GetResolvedCascadingValues()
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual bool Remove(string name)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual string this[string name]
        {
            get { throw new NotImplementedException("issue 9"); }
            set { throw new NotImplementedException("issue 9"); }
        }
    }
}
