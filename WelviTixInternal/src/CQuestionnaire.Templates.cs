using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using WelviTix;

/// <summary>
/// A revision of the survey, kept in its document.
/// </summary>
internal unsafe class RevisionModel : RecordModel
{
    internal string Description = "", DesignVersion = "", Author = "", Questions = "", Responses = "", Routings = "";
}

/// <summary>
/// What templates and derived surveys do to the document: its revisions, the insertion of another
/// document's questions, and the cut down to one screen.
/// </summary>
internal unsafe partial class QuestionnaireModel
{
    internal readonly List<RevisionModel> Revisions = new List<RevisionModel>();

    partial void WriteRevisions(XElement survey)
    {
        survey.Add(new XElement("Revisions", Revisions.Select(x => NativeFields.Write(new XElement("Revision"), x))));
    }

    partial void ReadRevisions(XElement survey)
    {
        FreeAll(Revisions);
        Revisions.AddRange(survey.Elements("Revisions").Elements().Select(x => NativeFields.Read(x, new RevisionModel())));
    }

    /// <summary>
    /// Takes the other document's questions with their responses, its elements, routings and media,
    /// each with an id after this document's of its kind; its top-level questions become parent's
    /// children from position on (counting those there). Its categories and scenarios stay behind.
    /// </summary>
    internal ErrorType? Insert(QuestionnaireModel from, int parentId, int position)
    {
        QuestionModel parent = Question(parentId);
        if (parent == null && parentId != -1)
            return ErrorType.InvalidQuestionId;
        if ((uint)position > (uint)FlatTree.Children(Questions, parent, QuestionModel.Level).Count)
            return ErrorType.InvalidQuestionPosition;
        int q = NextId(Questions) - 1, r = NextId(Questions.SelectMany(x => x.Responses)) - 1, e = NextId(Elements) - 1, f = NextId(Filters) - 1, m = NextMediaId() - 1;
        Func<int, int, int> shift = (id, by) => id > 0 ? id + by : id;
        foreach (QuestionModel question in from.Questions)
        {
            question.Id += q;
            question.OwnerId = shift(question.OwnerId, q);
            question.TypLiaVal = shift(question.TypLiaVal, q);
            question.IdeBlocFus = shift(question.IdeBlocFus, e);
            question.Categories.Clear();
            foreach (ResponseModel response in question.Responses)
            {
                response.Id += r;
                response.SemiOpenQuestionId = shift(response.SemiOpenQuestionId, q);
                response.ResourceId = shift(response.ResourceId, m);
            }
            List<(int ResponseId, LinkedResponseVisibility Visibility)> linked = question.LinkedResponses.Entries;
            for (int i = 0; i < linked.Count; i++)
                linked[i] = (linked[i].ResponseId + r, linked[i].Visibility);
        }
        foreach (DOMElementModel element in from.Elements)
        {
            element.Id += e;
            element.QuestionId = shift(element.QuestionId, q);
            element.ExtensionId = shift(element.ExtensionId, m);
            element.ShapeExtensionId = shift(element.ShapeExtensionId, m);
        }
        foreach (FiltreModel routing in from.Filters)
        {
            routing.Id += f;
            if (routing.StartType == RoutingStartType.Question)
                routing.StartQuestionId = shift(routing.StartQuestionId, q);
            for (int i = 0; i < routing.Targets.Count; i++)
            {
                RoutingTargetType type = routing.Targets[i].Type;
                int by = type == RoutingTargetType.Question ? q : type == RoutingTargetType.Resource ? m : type <= RoutingTargetType.ResponseNotToAsk ? r : 0;
                routing.Targets[i] = (type, shift(routing.Targets[i].Id, by));
            }
        }
        foreach (MediaResourceModel media in from.Media)
        {
            media.Id = shift(media.Id, m);
            media.Owner = this;
        }
        List<QuestionModel> roots = FlatTree.Children(from.Questions, null, QuestionModel.Level);
        Questions.AddRange(from.Questions);
        Elements.AddRange(from.Elements);
        Filters.AddRange(from.Filters);
        Media.AddRange(from.Media);
        from.Questions.Clear();
        from.Elements.Clear();
        from.Filters.Clear();
        from.Media.Clear();
        return FlatTree.Move(Questions, roots, parent, position, QuestionModel.Level, QuestionModel.SetLevel);
    }

    /// <summary>
    /// Keeps only the page, the elements on it, its questions with their parents, and the routings
    /// that start at them or at no question.
    /// </summary>
    internal void KeepScreen(int pageId)
    {
        DOMElementModel page = Element(pageId);
        HashSet<QuestionModel> kept = new HashSet<QuestionModel>();
        foreach (QuestionModel question in PageQuestions(page))
        {
            for (QuestionModel x = question; x != null && kept.Add(x); x = FlatTree.Parent(Questions, x, QuestionModel.Level))
            {
            }
        }
        Drop(Questions, x => !kept.Contains(x));
        Drop(Elements, x => PageAbove(x) != page);
        Drop(Filters, x => x.StartType == RoutingStartType.Question && Question(x.StartQuestionId) == null);
    }

    private static void Drop<T>(List<T> list, Predicate<T> drop) where T : NativeModel
    {
        foreach (T x in list.FindAll(drop))
        {
            list.Remove(x);
            x.Free();
        }
    }

    /// <summary>
    /// Puts in the response's place one response per caption, with that caption in each language
    /// the response has one in, the resource given and the response's entry code followed by its
    /// number; the response goes.
    /// </summary>
    internal void Expand(QuestionModel question, ResponseModel placeholder, IEnumerable<(string Caption, int ResourceId)> responses)
    {
        ResponseModel parent = FlatTree.Parent(question.Responses, placeholder, ResponseModel.Level);
        int position = FlatTree.Position(question.Responses, placeholder, ResponseModel.Level), number = 1;
        foreach ((string Caption, int ResourceId) x in responses)
        {
            ResponseModel response = InsertResponse(question, parent == null ? -1 : parent.Id, position++);
            response.EntryCode = placeholder.EntryCode + number++;
            response.ResourceId = x.ResourceId;
            foreach (int languageId in placeholder.Captions.Keys)
                NativeCaptions.Set(response.Captions, languageId, x.Caption);
        }
        question.Responses.Remove(placeholder);
        placeholder.Free();
    }
}
