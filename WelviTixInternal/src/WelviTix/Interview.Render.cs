using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace WelviTix
{
    /// <summary>
    /// The engine's own rendering of the interview's questions, into a page template's marker tags
    /// (PageTemplate.Tags) or as a control.
    /// </summary>
    partial class Interview
    {
        /// <summary>
        /// The positions still to ask of an element: its question's, and those of the questions
        /// it holds as a page.
        /// </summary>
        internal unsafe List<ReponseModel> Shown(CDOMElement* element)
        {
            return Mask.Shown(NativeModel.Of<DOMElementModel>(element));
        }

        /// <summary>
        /// The position of the question with that shortcut; none for an unknown shortcut.
        /// </summary>
        internal List<ReponseModel> Shown(string shortcut)
        {
            return Enumerable.Repeat(Mask.Position(shortcut), 1).Where(x => x != null).ToList();
        }

        /// <summary>
        /// The head holds the survey's name as the title; the form is formTag (by default a post
        /// form with outputId as its id) around the questions; the foot stays empty, as the engine
        /// adds no script. Without a template only Html is missing, and the errors say so.
        /// </summary>
        internal PageRender RenderPage(MediaResourceModel template, List<ReponseModel> positions, string outputId, string formTag)
        {
            string questions = QuestionsHtml(positions);
            string open = formTag.Length > 0 ? formTag : "<form" + (outputId.Length > 0 ? " id=\"" + WebUtility.HtmlEncode(outputId) + "\"" : "") + " method=\"post\">";
            PageRender render = new PageRender { OutputId = outputId, Header = "<title>" + WebUtility.HtmlEncode(Survey.Name) + "</title>", Form = open + questions + "</form>", Footer = "", Errors = new List<IError>(Errors.Items) };
            if (template == null)
            {
                render.Errors.Add(new Error { Type = ErrorType.CannotLoadPageTemplate, ExtraDescription = "The page has no page template." });
                return render;
            }
            string[] fills = { render.Header, open, "</form>", questions, render.Footer };
            string html = template.TemplateHtml();
            for (int i = 0; i < fills.Length; i++)
                html = html.Replace(PageTemplate.Tags[i].Tag, fills[i]);
            render.Html = html;
            render.IsRendered = true;
            return render;
        }

        /// <summary>
        /// The questions as the placeholder; a control adds nothing to the head or the foot.
        /// </summary>
        internal ControlRender RenderControl(List<ReponseModel> positions, string outputId)
        {
            return new ControlRender { OutputId = outputId, Header = "", Placeholder = QuestionsHtml(positions), Footer = "", IsRendered = true, Errors = new List<IError>(Errors.Items) };
        }

        /// <summary>
        /// Each question in a div of class "question" with its shortcut as id: its caption in the
        /// context's language, then an input per response named after the shortcut and valued with
        /// the response's entry code (check boxes for a multiple question, whose answer is its
        /// codes separated by commas, else radio buttons), or a text input when it has no response
        /// and is no chapter. The answers fill the inputs.
        /// </summary>
        private unsafe string QuestionsHtml(List<ReponseModel> positions)
        {
            StringBuilder html = new StringBuilder();
            foreach (ReponseModel position in positions)
            {
                QuestionModel question = Survey.Question(position.QuestionId);
                string shortcut = WebUtility.HtmlEncode(ATL.AtlString.Get(question.Alias)), answer = ATL.AtlString.Get(position.Answer);
                html.Append("<div class=\"question\" id=\"" + shortcut + "\"><p>" + WebUtility.HtmlEncode(NativeCaptions.Text(question.Captions, context.LanguageId)) + "</p>");
                if (question.Responses.Count == 0 && question.Type != QuestionType.Chapter)
                    html.Append("<input type=\"text\" name=\"" + shortcut + "\" value=\"" + WebUtility.HtmlEncode(answer) + "\"/>");
                foreach (ResponseModel response in question.Responses)
                {
                    html.Append("<label><input type=\"" + (question.Type == QuestionType.Multiple ? "checkbox" : "radio") + "\" name=\"" + shortcut + "\" value=\"" + WebUtility.HtmlEncode(response.EntryCode) + "\""
                        + (answer.Split(',').Contains(response.EntryCode) ? " checked" : "") + "/>" + WebUtility.HtmlEncode(NativeCaptions.Text(response.Captions, context.LanguageId)) + "</label>");
                }
                html.Append("</div>");
            }
            return html.ToString();
        }
    }
}
