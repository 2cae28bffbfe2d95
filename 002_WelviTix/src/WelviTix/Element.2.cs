using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class Element
    {
        string IElement.AfterEnd
        {
            get { throw new NotImplementedException("issue 9"); }
            set { throw new NotImplementedException("issue 9"); }
        }

        string IElement.AfterStart
        {
            get { throw new NotImplementedException("issue 9"); }
            set { throw new NotImplementedException("issue 9"); }
        }

        void IElement.ApplySurveyDefaultControlProperties()
        {
            throw new NotImplementedException("issue 9");
        }

        string IElement.Attributes
        {
            get { throw new NotImplementedException("issue 9"); }
            set { throw new NotImplementedException("issue 9"); }
        }

        string IElement.BeforeEnd
        {
            get { throw new NotImplementedException("issue 9"); }
            set { throw new NotImplementedException("issue 9"); }
        }

        string IElement.BeforeStart
        {
            get { throw new NotImplementedException("issue 9"); }
            set { throw new NotImplementedException("issue 9"); }
        }

        string IElement.Classes
        {
            get { throw new NotImplementedException("issue 9"); }
            set { throw new NotImplementedException("issue 9"); }
        }

        string IElement.GetLanguageCaption(int languageId)
        {
            throw new NotImplementedException("issue 9");
        }

        int IElement.GetSurveyDefaultControlId()
        {
            throw new NotImplementedException("issue 9");
        }

        bool IElement.IsExtensionInherited
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        bool IElement.IsReachable()
        {
            throw new NotImplementedException("issue 9");
        }

        int IElement.NextSiblingId
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        int IElement.PrevSiblingId
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        IControlRender IElement.RenderControl(IInterview interview, string outputId)
        {
            throw new NotImplementedException("issue 9");
        }

        IPageRender IElement.RenderPage(IInterview interview, string outputId, string formTag)
        {
            throw new NotImplementedException("issue 9");
        }

        IMethodResult IElement.SetExtension(int id)
        {
            throw new NotImplementedException("issue 9");
        }

        void IElement.SetLanguageCaption(int languageId, string caption)
        {
            throw new NotImplementedException("issue 9");
        }

        string IElement.Style
        {
            get { throw new NotImplementedException("issue 9"); }
            set { throw new NotImplementedException("issue 9"); }
        }

        IThemePropertyCollection IElement.ThemeProperties
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        ElementType IElement.Type
        {
            get { throw new NotImplementedException("issue 9"); }
            set { Type = value; }
        }

        DateTime IRecordEntity.CreatedAt
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        bool IRecordEntity.Delete()
        {
            throw new NotImplementedException("issue 9");
        }

        DateTime IRecordEntity.DeletedAt
        {
            get { throw new NotImplementedException("issue 9"); }
        }

        bool IRecordEntity.Restore()
        {
            throw new NotImplementedException("issue 9");
        }

        bool IRecordEntity.Save()
        {
            throw new NotImplementedException("issue 9");
        }

        DateTime IRecordEntity.UpdatedAt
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

            int IElementCollection.Count
            {
                get { throw new NotImplementedException("issue 9"); }
            }

            IElement IElementCollection.Create(int position)
            {
                throw new NotImplementedException("issue 9");
            }

            IElement IRecordEntitiesOwner<IElement>.Create()
            {
                throw new NotImplementedException("issue 9");
            }
        }

        partial class MediaElementCollection
        {
            IMediaElement IMediaElementCollection.Create(int mediaId)
            {
                throw new NotImplementedException("issue 9");
            }

            IMediaElement IRecordEntitiesOwner<IMediaElement>.Create()
            {
                throw new NotImplementedException("issue 9");
            }
        }
    }
}
