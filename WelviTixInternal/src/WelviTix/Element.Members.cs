using System;
using System.Collections.Generic;
using System.Linq;

namespace WelviTix
{
    /// <summary>
    /// An element is kept in its survey's document: saving it stamps it and saves the document.
    /// </summary>
    partial class Element
    {
        private Theme elementTheme;

        private unsafe DOMElementModel Model
        {
            get { return NativeModel.Of<DOMElementModel>(domElement); }
        }

        private unsafe QuestionnaireModel Survey
        {
            get { return NativeModel.Of<QuestionnaireModel>(questionnaire); }
        }

        public virtual string AfterEnd
        {
            get { return Model.AfterEnd; }
            set { Model.AfterEnd = value; }
        }

        public virtual string AfterStart
        {
            get { return Model.AfterStart; }
            set { Model.AfterStart = value; }
        }

        /// <summary>
        /// The properties of the survey's default control for the element's question become the
        /// element's extension properties.
        /// </summary>
        public virtual void ApplySurveyDefaultControlProperties()
        {
            DOMElementModel control = DefaultControl();
            if (control == null)
                return;
            foreach ((string Name, string Value) property in control.Properties)
                Model.SetProperty(property.Name, property.Value);
        }

        public virtual string Attributes
        {
            get { return Model.Attributes; }
            set { Model.Attributes = value; }
        }

        public virtual string BeforeEnd
        {
            get { return Model.BeforeEnd; }
            set { Model.BeforeEnd = value; }
        }

        public virtual string BeforeStart
        {
            get { return Model.BeforeStart; }
            set { Model.BeforeStart = value; }
        }

        public virtual string Classes
        {
            get { return Model.Classes; }
            set { Model.Classes = value; }
        }

        public virtual string GetLanguageCaption(int languageId)
        {
            return NativeCaptions.Text(Model.Captions, languageId);
        }

        /// <summary>
        /// The default control of the survey for the element's question (by its type, and whether
        /// a loop holds it), or null.
        /// </summary>
        private DOMElementModel DefaultControl()
        {
            QuestionModel question = Survey.Question(QuestionId);
            if (question == null)
                return null;
            bool inLoop = false;
            for (QuestionModel x = FlatTree.Parent(Survey.Questions, question, QuestionModel.Level); x != null; x = FlatTree.Parent(Survey.Questions, x, QuestionModel.Level))
                inLoop |= x.Type >= QuestionType.LoopGrid && x.Type <= QuestionType.LoopNumber;
            DOMElementModel control;
            Survey.DefaultControls.TryGetValue(Enum.Parse<QuestionTypeForDefaultControl>(question.Type + (inLoop && question.Type <= QuestionType.DateTime ? "InLoop" : "")), out control);
            return control;
        }

        /// <summary>
        /// -1 when the survey has no default control for the element's question.
        /// </summary>
        public virtual int GetSurveyDefaultControlId()
        {
            DOMElementModel control = DefaultControl();
            return control == null ? -1 : control.ExtensionId;
        }

        /// <summary>
        /// An element without an extension of its own takes the survey's default.
        /// </summary>
        public virtual bool IsExtensionInherited
        {
            get { return ExtensionId == -1; }
        }

        /// <summary>
        /// Whether an interview can show the element: a page holds it and neither it nor an
        /// element above it is deleted.
        /// </summary>
        public virtual bool IsReachable()
        {
            return QuestionnaireModel.PageAbove(Model) != null;
        }

        public virtual int NextSiblingId
        {
            get
            {
                IElement sibling = NextSibling;
                return sibling == null ? -1 : sibling.Id;
            }
        }

        public virtual int PrevSiblingId
        {
            get
            {
                IElement sibling = PrevSibling;
                return sibling == null ? -1 : sibling.Id;
            }
        }

        /// <summary>
        /// Sets the page template of a page or the control of a control element, as ExtensionId
        /// reads them (-1: inherited); the other types have no extension.
        /// </summary>
        public virtual unsafe IMethodResult SetExtension(int id)
        {
            MethodResult result = new MethodResult();
            if (domElement->DomType == CDOMElement.Type.Block || domElement->DomType == CDOMElement.Type.Condition)
                Model.ExtensionId = id;
            else if (domElement->DomType == CDOMElement.Type.Shape)
                Model.ShapeExtensionId = id;
            else
            {
                result.Success = false;
                result.Error = new Error { Type = ErrorType.Unknown, ExtraDescription = "A " + ((IElement)this).Type + " element has no extension." };
            }
            return result;
        }

        public virtual void SetLanguageCaption(int languageId, string caption)
        {
            NativeCaptions.Set(Model.Captions, languageId, caption);
        }

        public virtual string Style
        {
            get { return Model.Style; }
            set { Model.Style = value; }
        }

        /// <summary>
        /// The element's theme properties, as a theme of its own.
        /// </summary>
        public virtual unsafe IThemePropertyCollection ThemeProperties
        {
            get { return (elementTheme ?? (elementTheme = new Theme(context, Model.Theme))).Properties; }
        }

        /// <summary>
        /// The native kinds are in the order of the API's ElementType.
        /// </summary>
        unsafe ElementType IElement.Type
        {
            get { return (ElementType)domElement->DomType; }
            set { Type = value; }
        }

        public virtual DateTime CreatedAt
        {
            get { return Model.CreatedAt; }
        }

        public virtual bool Delete()
        {
            Model.IsDeleted = true;
            return Save();
        }

        public virtual DateTime DeletedAt
        {
            get { return Model.DeletedAt; }
        }

        public virtual bool Restore()
        {
            Model.IsDeleted = false;
            return Save();
        }

        public virtual unsafe bool Save()
        {
            Model.Stamp(context.UserId);
            return Module1.CQuestionnaire__Save(questionnaire, Persistent_.Database);
        }

        public virtual DateTime UpdatedAt
        {
            get { return Model.UpdatedAt; }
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

            public virtual unsafe int Count
            {
                get { return parentDomElement->Children->Count; }
            }

            /// <summary>
            /// Creates a child at position (out of range: the last).
            /// </summary>
            public virtual unsafe IElement Create(int position)
            {
                DOMElementModel element = NativeModel.Of<QuestionnaireModel>(questionnaire).AddElement(NativeModel.Of<DOMElementModel>(parentDomElement), position);
                return new Element(context, questionnaire, (CDOMElement*)element.Block);
            }

            public virtual IElement Create()
            {
                return Create(-1);
            }
        }

        partial class MediaElementCollection
        {
            /// <summary>
            /// Places the media on the element; a media element's id is unique in the survey.
            /// </summary>
            public virtual unsafe IMediaElement Create(int mediaId)
            {
                MediaDOMElementModel media = new MediaDOMElementModel { MediaId = mediaId };
                media.Id = NativeModel.Of<QuestionnaireModel>(questionnaire).Elements.SelectMany(x => x.Medias).Select(x => x.Id).DefaultIfEmpty(0).Max() + 1;
                NativeModel.Of<DOMElementModel>(domElement).AddMedia(media);
                return new MediaElement(context, questionnaire, (CMediaDOMElement*)media.Block);
            }

            public virtual IMediaElement Create()
            {
                return Create(-1);
            }
        }
    }
}
