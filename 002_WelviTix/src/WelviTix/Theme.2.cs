using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class Theme
    {
        internal Theme(Context context, int id)
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual DateTime CreatedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual bool Delete()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual DateTime DeletedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual bool Reload()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool Restore()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool Save()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual DateTime UpdatedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual string Description
        {
            get { throw new NotImplementedException("issue 7"); }
            set { throw new NotImplementedException("issue 7"); }
        }

        public virtual string Name
        {
            get { throw new NotImplementedException("issue 7"); }
            set { throw new NotImplementedException("issue 7"); }
        }

        partial class PropertyCollection
        {
            partial class PropertyIterator
            {
                public IThemeProperty Current
                {
                    get { throw new NotImplementedException("issue 7"); }
                }
            }

            public virtual bool Contains(string name)
            {
                throw new NotImplementedException("issue 7");
            }

            public virtual IThemeProperty Create(string name, string value)
            {
                throw new NotImplementedException("issue 7");
            }

            public virtual IEnumerable<IThemeProperty> GetResolvedCascadingValues()
            {
                throw new NotImplementedException("issue 7");
            }

            public virtual bool Remove(string name)
            {
                throw new NotImplementedException("issue 7");
            }

            public virtual string this[string name]
            {
                get { throw new NotImplementedException("issue 7"); }
                set { throw new NotImplementedException("issue 7"); }
            }
        }
    }
}
