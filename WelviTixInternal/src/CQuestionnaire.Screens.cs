using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using WelviTix;

/// <summary>
/// The survey's screens, its elements. A page is an element of type Block, or of type Condition:
/// a merging page, made by merging the pages of several questions. A question is on the page the
/// interview finds for it (Interview.GetPage): the element it names (MergingPageElementId), else
/// the plain page whose QuestionId is the question's owner (its top-level question when it was
/// created). Its container (Section), on its page, holds its question element (Choice); the
/// edits of pages and elements keep the questions on the pages their containers sit on.
/// </summary>
internal unsafe partial class QuestionnaireModel
{
    internal DOMElementModel Element(int id)
    {
        return Elements.Find(x => x.Id == id);
    }

    internal static bool IsPage(DOMElementModel element)
    {
        return element.Type == CDOMElement.Type.Block || element.Type == CDOMElement.Type.Condition;
    }

    /// <summary>
    /// The element of that type bound to the question, not deleted, or null.
    /// </summary>
    internal DOMElementModel ElementOf(QuestionModel question, CDOMElement.Type type)
    {
        return Elements.Find(x => !x.IsDeleted && x.QuestionId == question.Id && x.Type == type);
    }

    /// <summary>
    /// Creates an element: with a parent, as its child at position (out of range: the last);
    /// without, at position in the survey's elements (out of range: the last).
    /// </summary>
    internal DOMElementModel AddElement(DOMElementModel parent, int position)
    {
        DOMElementModel element = new DOMElementModel { Id = NextId(Elements) };
        element.Stamp(Context.UserId);
        if (parent != null)
        {
            Elements.Add(element);
            parent.Link(element, position);
        }
        else
            Elements.Insert((uint)position <= (uint)Elements.Count ? position : Elements.Count, element);
        return element;
    }

    /// <summary>
    /// The element itself or its nearest ancestor that is a page; null when there is none, or a
    /// deleted element on the way.
    /// </summary>
    internal static DOMElementModel PageAbove(DOMElementModel element)
    {
        for (DOMElementModel x = element; x != null && !x.IsDeleted; x = x.Parent)
        {
            if (IsPage(x))
                return x;
        }
        return null;
    }

    /// <summary>
    /// The page that holds the question, or null when there is none or it is deleted.
    /// </summary>
    internal DOMElementModel PageOf(QuestionModel question)
    {
        DOMElementModel page = question.IdeBlocFus != -1 ? Element(question.IdeBlocFus)
            : Elements.Find(x => !x.IsDeleted && x.Type == CDOMElement.Type.Block && x.QuestionId == question.OwnerId);
        return page == null || page.IsDeleted ? null : page;
    }

    /// <summary>
    /// The questions on the page, in list order.
    /// </summary>
    internal List<QuestionModel> PageQuestions(DOMElementModel page)
    {
        return Questions.FindAll(x => PageOf(x) == page);
    }

    /// <summary>
    /// Puts the question on the page: its container when it has one on a page, else the question
    /// names the page.
    /// </summary>
    private void PutOnPage(QuestionModel question, DOMElementModel page)
    {
        DOMElementModel container = ElementOf(question, CDOMElement.Type.Section);
        if (PageAbove(container) == null)
            question.IdeBlocFus = page.Id;
        else if (PageAbove(container) != page)
            page.Link(container, -1);
    }

    /// <summary>
    /// A question whose container sits on a page is on that page: it names the page, unless the
    /// page is its owner's plain page. A merging page with fewer than two questions is a plain
    /// page again.
    /// </summary>
    internal void FixPages()
    {
        foreach (QuestionModel question in Questions)
        {
            DOMElementModel page = PageAbove(ElementOf(question, CDOMElement.Type.Section));
            if (page != null)
                question.IdeBlocFus = page.Type == CDOMElement.Type.Block && page.QuestionId == question.OwnerId ? -1 : page.Id;
        }
        DOMElementModel single = Elements.Find(x => x.Type == CDOMElement.Type.Condition && PageQuestions(x).Count < 2);
        if (single != null)
        {
            single.Type = CDOMElement.Type.Block;
            FixPages();
        }
    }

    /// <summary>
    /// The questions from first to last in list order; null, with the error, for an id that names
    /// no question or a first that comes after the last.
    /// </summary>
    private List<QuestionModel> Range(int firstId, int lastId, out ErrorType? error)
    {
        int first = Questions.FindIndex(x => x.Id == firstId), last = Questions.FindIndex(x => x.Id == lastId);
        error = first < 0 || last < 0 ? ErrorType.InvalidQuestionId : first > last ? ErrorType.InvalidRangeIdsOrder : (ErrorType?)null;
        return error == null ? Questions.GetRange(first, last - first + 1) : null;
    }

    /// <summary>
    /// Puts the questions from first to last on the page of the first, which becomes a merging
    /// page; the pages they leave without a question are deleted.
    /// </summary>
    internal ErrorType? MergeQuestionPages(int firstId, int lastId)
    {
        ErrorType? error;
        List<QuestionModel> range = Range(firstId, lastId, out error);
        if (range == null)
            return error;
        DOMElementModel target = PageOf(range[0]);
        if (target == null)
            return ErrorType.NoPage;
        List<DOMElementModel> left = range.Select(PageOf).Where(x => x != null && x != target).Distinct().ToList();
        foreach (QuestionModel question in PageQuestions(target))
            question.IdeBlocFus = target.Id;
        target.Type = CDOMElement.Type.Condition;
        foreach (QuestionModel question in range.Skip(1))
            PutOnPage(question, target);
        FixPages();
        foreach (DOMElementModel page in left.Where(x => PageQuestions(x).Count == 0))
        {
            page.IsDeleted = true;
            page.Stamp(Context.UserId);
        }
        return null;
    }

    /// <summary>
    /// Gives each question from first to last a page of its own: its page breaks before each of
    /// them and after the last. A new page follows the one it comes from, with its extension.
    /// </summary>
    internal ErrorType? SplitQuestionPages(int firstId, int lastId)
    {
        ErrorType? error;
        List<QuestionModel> range = Range(firstId, lastId, out error);
        if (range == null)
            return error;
        foreach (DOMElementModel page in range.Select(PageOf).Where(x => x != null).Distinct().ToList())
        {
            List<QuestionModel> held = PageQuestions(page);
            DOMElementModel current = page;
            for (int i = 1; i < held.Count; i++)
            {
                if (range.Contains(held[i]) || range.Contains(held[i - 1]))
                {
                    current = AddElement(null, Elements.IndexOf(current) + 1);
                    current.ExtensionId = page.ExtensionId;
                }
                if (current != page)
                    PutOnPage(held[i], current);
            }
        }
        FixPages();
        return null;
    }

    /// <summary>
    /// Moves an element that is no page to be another's child at position, counting the children
    /// that stay; a container takes its question along to the page it joins.
    /// </summary>
    internal ErrorType? MoveElement(int elementId, int parentId, int position)
    {
        DOMElementModel element = Element(elementId), parent = Element(parentId);
        if (element == null || (parent == null && parentId != -1))
            return ErrorType.InvalidElementId;
        if (IsPage(element))
            return ErrorType.UnmovableElementType;
        for (DOMElementModel x = parent; x != null; x = x.Parent)
        {
            if (x == element)
                return ErrorType.InvalidElementMove;
        }
        if (parent == null || (uint)position > (uint)parent.Children.Count(x => x != element))
            return ErrorType.InvalidElementMove;
        parent.Link(element, position);
        FixPages();
        return null;
    }

    /// <summary>
    /// The faults of the screens: no page at all, a question asked that no page holds or whose
    /// page does not hold its container, a container that does not hold exactly one question
    /// element.
    /// </summary>
    internal List<ISurveyIntegrityError> CheckElements()
    {
        List<ISurveyIntegrityError> errors = new List<ISurveyIntegrityError>();
        List<QuestionModel> asked = Questions.Where(x => x.IsAsked && !x.IsDeleted).ToList();
        if (asked.Count > 0 && !Elements.Any(x => !x.IsDeleted && IsPage(x)))
            errors.Add(Fault(SurveyIntegrityErrorType.NoScreen, SurveyIntegrityErrorSeverity.Critical, Id, Name));
        else
        {
            foreach (QuestionModel question in asked)
            {
                DOMElementModel page = PageOf(question);
                if (page == null)
                    errors.Add(Fault(SurveyIntegrityErrorType.NoScreenForQuestion, SurveyIntegrityErrorSeverity.High, question.Id, ATL.AtlString.Get(question.Alias)));
                else if (PageAbove(ElementOf(question, CDOMElement.Type.Section)) != page)
                    errors.Add(Fault(SurveyIntegrityErrorType.PageNoContainerForQuestion, SurveyIntegrityErrorSeverity.Medium, question.Id, ATL.AtlString.Get(question.Alias), page.Id));
            }
        }
        foreach (DOMElementModel container in Elements.Where(x => x.Type == CDOMElement.Type.Section && PageAbove(x) != null))
        {
            if (container.Children.Count(x => !x.IsDeleted && x.Type == CDOMElement.Type.Choice) != 1)
                errors.Add(Fault(SurveyIntegrityErrorType.PageInvalidNumberOfElementsInContainer, SurveyIntegrityErrorSeverity.Medium, container.Id, null, PageAbove(container).Id));
        }
        return errors;
    }

    partial void WriteScreens(XElement survey)
    {
        survey.Add(new XElement("Elements", Elements.Select(element => NativeFields.Write(new XElement("Element",
            new XAttribute("ParentId", element.Parent == null ? -1 : element.Parent.Id),
            CaptionsXml("Captions", element.Captions),
            new XElement("Properties", PropertiesXml(element)),
            new XElement("Theme", Module1.ThemePropertiesXml(element.Theme)),
            new XElement("Medias", element.Medias.Select(media => NativeFields.Write(new XElement("Media"), media)))), element))));
    }

    /// <summary>
    /// Reads the elements, then links each under its parent in the order of their positions.
    /// </summary>
    partial void ReadScreens(XElement survey)
    {
        FreeAll(Elements);
        NotHistorised.Clear();
        List<(int ParentId, DOMElementModel Element)> read = new List<(int, DOMElementModel)>();
        foreach (XElement xml in survey.Element("Elements").Elements())
        {
            DOMElementModel element = NativeFields.Read(xml, new DOMElementModel());
            ReadCaptions(xml.Element("Captions"), element.Captions);
            ReadProperties(element, xml.Element("Properties"));
            Module1.ReadThemeProperties(element.Theme, xml.Element("Theme"));
            foreach (XElement media in xml.Element("Medias").Elements())
                element.AddMedia(NativeFields.Read(media, new MediaDOMElementModel()));
            Elements.Add(element);
            read.Add(((int)xml.Attribute("ParentId"), element));
        }
        foreach ((int ParentId, DOMElementModel Element) x in read.OrderBy(x => x.Element.Position))
        {
            DOMElementModel parent = Element(x.ParentId);
            if (parent != null)
                parent.Link(x.Element, -1);
        }
    }
}
