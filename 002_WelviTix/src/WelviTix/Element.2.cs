using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class Element
    {
        public virtual string AfterEnd
        {
            get { throw new NotImplementedException("issue 9"); }
            set { throw new NotImplementedException("issue 9"); }
        }

        public virtual string AfterStart
        {
            get { throw new NotImplementedException("issue 9"); }
            set { throw new NotImplementedException("issue 9"); }
        }

        public virtual void ApplySurveyDefaultControlProperties()
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual string Attributes
        {
            get { throw new NotImplementedException("issue 9"); }
            set { throw new NotImplementedException("issue 9"); }
        }

        public virtual string BeforeEnd
        {
            get { throw new NotImplementedException("issue 9"); }
            set { throw new NotImplementedException("issue 9"); }
        }

        public virtual string BeforeStart
        {
            get { throw new NotImplementedException("issue 9"); }
            set { throw new NotImplementedException("issue 9"); }
        }

        public virtual string Classes
        {
            get { throw new NotImplementedException("issue 9"); }
            set { throw new NotImplementedException("issue 9"); }
        }

        public virtual string GetLanguageCaption(int languageId)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual int GetSurveyDefaultControlId()
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual bool IsExtensionInherited
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        public virtual bool IsReachable()
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual int NextSiblingId
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        public virtual int PrevSiblingId
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        public virtual IMethodResult SetExtension(int id)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual void SetLanguageCaption(int languageId, string caption)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual string Style
        {
            get { throw new NotImplementedException("issue 9"); }
            set { throw new NotImplementedException("issue 9"); }
        }

        public virtual IThemePropertyCollection ThemeProperties
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        ElementType IElement.Type
        {
            get { throw new NotImplementedException("issue 9"); }
            set { Type = value; }
        }

        public virtual DateTime CreatedAt
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        public virtual bool Delete()
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual DateTime DeletedAt
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        public virtual bool Restore()
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual bool Save()
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual DateTime UpdatedAt
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        partial class ElementCollection
        {
            partial class ElementIterator
            {
                public unsafe virtual bool MoveNext()
                {
                    return ++index < parentDomElement->Children->Count;
                }
            }

            public virtual int Count
            {
                get { throw new NotImplementedException("issue 9"); }
            }

            public virtual IElement Create(int position)
            {
                throw new NotImplementedException("issue 9");
            }

            public virtual IElement Create()
            {
                throw new NotImplementedException("issue 9");
            }
        }

        partial class MediaElementCollection
        {
            public virtual IMediaElement Create(int mediaId)
            {
                throw new NotImplementedException("issue 9");
            }

            public virtual IMediaElement Create()
            {
                throw new NotImplementedException("issue 9");
            }
        }
    }
}
