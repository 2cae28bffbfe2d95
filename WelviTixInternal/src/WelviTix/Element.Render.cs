using System;
using Module.Library;

namespace WelviTix
{
    partial class Element
    {
        /// <summary>
        /// The element's questions still to ask (its question's, and those it holds as a page),
        /// as a control.
        /// </summary>
        public virtual unsafe IControlRender RenderControl(IInterview interview, string outputId = "")
        {
            Interview owner = (Interview)interview;
            return owner.RenderControl(owner.Shown(domElement), outputId);
        }

        /// <summary>
        /// The page's questions still to ask in its page template: its extension, else the survey's
        /// default page template.
        /// </summary>
        public virtual unsafe IPageRender RenderPage(IInterview interview, string outputId = "", string formTag = "")
        {
            Interview owner = (Interview)interview;
            QuestionnaireModel survey = NativeModel.Of<QuestionnaireModel>(questionnaire);
            int templateId = ExtensionId != -1 ? ExtensionId : survey.DefaultPagesTemplateId;
            return owner.RenderPage(survey.Media.Find(x => x.BaseType == BaseTypeMedia_.BT_PageTemplate && x.Id == templateId), owner.Shown(domElement), outputId, formTag);
        }
    }
}
