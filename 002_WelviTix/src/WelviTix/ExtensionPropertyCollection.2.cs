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

        bool IExtensionPropertyCollection.Contains(string name)
        {
            throw new NotImplementedException("issue 9");
        }

        IExtensionProperty IExtensionPropertyCollection.Create(string name, string value)
        {
            throw new NotImplementedException("issue 9");
        }

        IEnumerable<IExtensionProperty> IExtensionPropertyCollection.GetResolvedCascadingValues()
        {
            throw new NotImplementedException("issue 9");
        }

        bool IExtensionPropertyCollection.Remove(string name)
        {
            throw new NotImplementedException("issue 9");
        }

        string IExtensionPropertyCollection.this[string name]
        {
            get { throw new NotImplementedException("issue 9"); }
            set { throw new NotImplementedException("issue 9"); }
        }
    }
}
