using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class Theme
    {
        DateTime IRecordEntity.CreatedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        bool IRecordEntity.Delete()
        {
            throw new NotImplementedException("issue 7");
        }

        DateTime IRecordEntity.DeletedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        bool IRecordEntity.Reload()
        {
            throw new NotImplementedException("issue 7");
        }

        bool IRecordEntity.Restore()
        {
            throw new NotImplementedException("issue 7");
        }

        bool IRecordEntity.Save()
        {
            throw new NotImplementedException("issue 7");
        }

        DateTime IRecordEntity.UpdatedAt
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        string ITheme.Description
        {
            get { throw new NotImplementedException("issue 7"); }
            set { throw new NotImplementedException("issue 7"); }
        }

        string ITheme.Name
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

            bool IThemePropertyCollection.Contains(string name)
            {
                throw new NotImplementedException("issue 7");
            }

            IThemeProperty IThemePropertyCollection.Create(string name, string value)
            {
                throw new NotImplementedException("issue 7");
            }

            IEnumerable<IThemeProperty> IThemePropertyCollection.GetResolvedCascadingValues()
            {
                throw new NotImplementedException("issue 7");
            }

            bool IThemePropertyCollection.Remove(string name)
            {
                throw new NotImplementedException("issue 7");
            }

            string IThemePropertyCollection.this[string name]
            {
                get { throw new NotImplementedException("issue 7"); }
                set { throw new NotImplementedException("issue 7"); }
            }
        }
    }
}
