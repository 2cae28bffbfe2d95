using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using WelviTix;

internal unsafe partial class QuestionModel
{
    /// <summary>
    /// The level in the flat list is the question tree (see FlatTree).
    /// </summary>
    internal static readonly Func<QuestionModel, int> Level = x => x.Position;

    /// <summary>
    /// The API's type and visibility as they were set: their native codes (TypCod, TypSai, TypOut,
    /// TypVisi) cannot tell every one apart.
    /// </summary>
    internal QuestionType Type;
    internal QuestionVisibilityType Visibility;
    internal QuestionDateTimeType DateTimeType;
    internal QuestionAnonymisationType AnonymisationType;
    internal DateTime MinDateTimeValue;
    internal DateTime MaxDateTimeValue;
    internal string MaxVisibleResponses = "";
    internal bool IsInvisibleWhenImported;
    internal string SqlQuery = "";
    internal QuestionImportationPanelUpdateType PanelUpdateType;

    /// <summary>
    /// The ids of the survey's categories the question is in.
    /// </summary>
    internal readonly List<int> Categories = new List<int>();
}

internal unsafe partial class ResponseModel
{
    /// <summary>
    /// The hierarchy code is the level of the response tree (see FlatTree).
    /// </summary>
    internal static readonly Func<ResponseModel, int> Level = x => x.Code;

    /// <summary>
    /// The question that owns the response.
    /// </summary>
    internal QuestionModel Question;
    internal ResponseType Type;
    internal ResponseBaseType BaseType;
    internal ResponseRotationBehaviour RotationBehaviour;
    internal string EntryCode = "";
    internal double? Factor;
    internal bool IsExclusive;
    internal bool IsSelectable = true;
    internal bool IsExcludedFromTranslation;
    internal int ResourceId = -1;
    internal bool IsSemiOpen;
    internal int SemiOpenQuestionId = -1;
    internal string UserData = "";
}

/// <summary>
/// A tree kept as a flat list in document order, each entry with its level: an entry's parent is
/// the nearest entry before it with a lower level, and the top level is level 0.
/// </summary>
internal static partial class FlatTree
{
    internal static T Parent<T>(List<T> list, T item, Func<T, int> level) where T : class
    {
        for (int i = list.IndexOf(item) - 1; i >= 0; i--)
        {
            if (level(list[i]) < level(item))
                return list[i];
        }
        return null;
    }

    /// <summary>
    /// The entries right under parent (null: the top level), in order.
    /// </summary>
    internal static List<T> Children<T>(List<T> list, T parent, Func<T, int> level) where T : class
    {
        int depth = parent == null ? 0 : level(parent) + 1;
        List<T> children = new List<T>();
        for (int i = list.IndexOf(parent) + 1; i < list.Count && level(list[i]) >= depth; i++)
        {
            if (level(list[i]) == depth)
                children.Add(list[i]);
        }
        return children;
    }

    /// <summary>
    /// The index of item among its siblings.
    /// </summary>
    internal static int Position<T>(List<T> list, T item, Func<T, int> level) where T : class
    {
        return Children(list, Parent(list, item, level), level).IndexOf(item);
    }

    /// <summary>
    /// The sibling offset places away from item, or null.
    /// </summary>
    internal static T Sibling<T>(List<T> list, T item, Func<T, int> level, int offset) where T : class
    {
        List<T> siblings = Children(list, Parent(list, item, level), level);
        int index = siblings.IndexOf(item) + offset;
        return (uint)index < (uint)siblings.Count ? siblings[index] : null;
    }

    /// <summary>
    /// Moves item, whose level is already the one under parent, to be parent's child at position
    /// (out of range: the last).
    /// </summary>
    internal static void Link<T>(List<T> list, T item, T parent, int position, Func<T, int> level) where T : class
    {
        list.Remove(item);
        List<T> children = Children(list, parent, level);
        int index = list.Count;
        if ((uint)position < (uint)children.Count)
            index = list.IndexOf(children[position]);
        else if (parent != null)
        {
            for (index = list.IndexOf(parent) + 1; index < list.Count && level(list[index]) > level(parent); index++)
            {
            }
        }
        list.Insert(index, item);
    }
}

/// <summary>
/// A model's plain fields (numbers, flags, enums, dates, texts and string slots) as XML attributes
/// named after them; a null field has no attribute.
/// </summary>
internal static unsafe class NativeFields
{
    internal static XElement Write(XElement element, NativeModel model)
    {
        foreach (FieldInfo field in Of(model))
        {
            object value = field.GetValue(model);
            element.SetAttributeValue(field.Name, field.FieldType.IsPointer ? ATL.AtlString.Get((ATL.AtlString*)Pointer.Unbox(value)) : value);
        }
        return element;
    }

    internal static T Read<T>(XElement element, T model) where T : NativeModel
    {
        foreach (FieldInfo field in Of(model))
        {
            XAttribute attribute = element.Attribute(field.Name);
            if (attribute == null)
                continue;
            if (field.FieldType.IsPointer)
                ATL.AtlString.Set((ATL.AtlString*)Pointer.Unbox(field.GetValue(model)), attribute.Value);
            else
                field.SetValue(model, Parse(Nullable.GetUnderlyingType(field.FieldType) ?? field.FieldType, attribute));
        }
        return model;
    }

    private static object Parse(Type type, XAttribute attribute)
    {
        if (type.IsEnum)
            return Enum.Parse(type, attribute.Value);
        if (type == typeof(DateTime))
            return (DateTime)attribute;
        if (type == typeof(double))
            return (double)attribute;
        return Convert.ChangeType(attribute.Value, type, CultureInfo.InvariantCulture);
    }

    private static IEnumerable<FieldInfo> Of(NativeModel model)
    {
        return model.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(x => x.FieldType == typeof(ATL.AtlString*)
            || x.FieldType == typeof(string) || x.FieldType == typeof(DateTime) || x.FieldType.IsPrimitive || x.FieldType.IsEnum || Nullable.GetUnderlyingType(x.FieldType) != null);
    }
}

/// <summary>
/// The survey's questions with their responses, captions and linked responses, its scenarios and
/// its categories; new entities get the next free id of their kind (responses have one id space
/// for the whole survey) and are stamped with the survey's user.
/// </summary>
internal unsafe partial class QuestionnaireModel
{
    internal static int NextId(IEnumerable<RecordModel> records)
    {
        return records.Select(x => x.Id).DefaultIfEmpty(0).Max() + 1;
    }

    /// <summary>
    /// Creates a question as the child at position (out of range: the last) of the question
    /// parentId (none: the top level); its owner, whose page holds it, is its parent's, or itself.
    /// </summary>
    internal QuestionModel InsertQuestion(int parentId, int position)
    {
        QuestionModel parent = Question(parentId);
        QuestionModel question = AddQuestion(NextId(Questions), (short)(parent == null ? 0 : parent.Position + 1));
        question.OwnerId = parent == null ? question.Id : parent.OwnerId;
        FlatTree.Link(Questions, question, parent, position, QuestionModel.Level);
        question.Stamp(Context.UserId);
        return question;
    }

    internal ResponseModel InsertResponse(QuestionModel question, int parentId, int position)
    {
        ResponseModel parent = question.Responses.Find(x => x.Id == parentId);
        ResponseModel response = question.AddResponse(NextId(Questions.SelectMany(x => x.Responses)), (short)(parent == null ? 0 : parent.Code + 1));
        FlatTree.Link(question.Responses, response, parent, position, ResponseModel.Level);
        response.Stamp(Context.UserId);
        return response;
    }

    /// <summary>
    /// Null, with the error set, when another scenario has the name.
    /// </summary>
    internal VersionModel AddScenario(string name, string description)
    {
        if (name.Length > 0 && Scenario(name) != null)
        {
            ErrorType = ErrorType.NonUniqueScenarioName;
            ATL.AtlString.Set(Error, "A scenario named " + name + " exists already.");
            return null;
        }
        VersionModel scenario = new VersionModel(NextId(Versions)) { Name = name, Description = description };
        scenario.Stamp(Context.UserId);
        Versions.Add(scenario);
        return scenario;
    }

    internal QuestionClassModel AddCategory(string name)
    {
        QuestionClassModel category = new QuestionClassModel(NextId(Categories)) { Name = name };
        category.Stamp(Context.UserId);
        Categories.Add(category);
        return category;
    }

    /// <summary>
    /// The scenario or category with that id, deleted or not; by name, the one not deleted.
    /// </summary>
    internal VersionModel Scenario(int id)
    {
        return Versions.Find(x => x.Id == id);
    }

    internal VersionModel Scenario(string name)
    {
        return Versions.Find(x => !x.IsDeleted && x.Name == name);
    }

    internal QuestionClassModel Category(int id)
    {
        return Categories.Find(x => x.Id == id);
    }

    internal QuestionClassModel Category(string name)
    {
        return Categories.Find(x => !x.IsDeleted && x.Name == name);
    }

    /// <summary>
    /// The ids of the scenarios, not deleted, that hold the entity.
    /// </summary>
    internal ICollection<int> ScenariosOf(ScenarioEntityType type, int id)
    {
        return Versions.Where(x => !x.IsDeleted && x.Entities.Contains((type, id))).Select(x => x.Id).ToList();
    }

    /// <summary>
    /// Adds the entity to the scenario or takes it out; false for an unknown scenario or when
    /// there was nothing to do.
    /// </summary>
    internal bool SetInScenario(int scenarioId, ScenarioEntityType type, int id, bool add)
    {
        VersionModel scenario = Scenario(scenarioId);
        return scenario != null && (add ? scenario.AddEntity(type, id) : scenario.Entities.Remove((type, id)));
    }

    /// <summary>
    /// Every caption map of the document, named as the API's Caption names it: the questions' main
    /// and analyse captions, the responses' captions, the routings' captions, the elements'
    /// captions and the survey's messages.
    /// </summary>
    internal List<(CaptionEntityType EntityType, int CaptionType, int EntityId, Dictionary<int, IntPtr> Texts)> CaptionMaps()
    {
        List<(CaptionEntityType, int, int, Dictionary<int, IntPtr>)> maps = new List<(CaptionEntityType, int, int, Dictionary<int, IntPtr>)>();
        foreach (QuestionModel question in Questions)
        {
            maps.Add((CaptionEntityType.Question, (int)QuestionCaptionType.Main, question.Id, question.Captions));
            maps.Add((CaptionEntityType.Question, (int)QuestionCaptionType.Analyse, question.Id, question.AnalyseCaptions));
            foreach (ResponseModel response in question.Responses)
                maps.Add((CaptionEntityType.Response, (int)ResponseCaptionType.Main, response.Id, response.Captions));
        }
        foreach (FiltreModel routing in Filters)
            maps.AddRange(routing.Captions.Select(x => (CaptionEntityType.Routing, (int)x.Key, routing.Id, x.Value)));
        foreach (DOMElementModel element in Elements)
            maps.Add((CaptionEntityType.Element, (int)ElementCaptionType.Content, element.Id, element.Captions));
        maps.AddRange(Messages.Select(x => (CaptionEntityType.SurveyErrorMessage, (int)x.Key, Id, x.Value)));
        return maps;
    }

    /// <summary>
    /// The map the caption names, or null.
    /// </summary>
    internal Dictionary<int, IntPtr> CaptionMap(Caption caption)
    {
        return CaptionMaps().FirstOrDefault(x => x.EntityType == caption.EntityType && x.CaptionType == caption.CaptionType && x.EntityId == caption.EntityId).Texts;
    }

    partial void WriteQuestions(XElement survey)
    {
        survey.Add(new XElement("Questions", Questions.Select(question => NativeFields.Write(new XElement("Question",
                CaptionsXml("Captions", question.Captions),
                CaptionsXml("AnalyseCaptions", question.AnalyseCaptions),
                new XElement("Categories", question.Categories.Select(id => new XElement("Category", new XAttribute("Id", id)))),
                new XElement("LinkedResponses", question.LinkedResponses.Entries.Select(x => new XElement("LinkedResponse", new XAttribute("Id", x.ResponseId), new XAttribute("Visibility", x.Visibility)))),
                new XElement("Responses", question.Responses.Select(response => NativeFields.Write(new XElement("Response", CaptionsXml("Captions", response.Captions)), response)))), question))),
            new XElement("Scenarios", Versions.Select(scenario => NativeFields.Write(new XElement("Scenario",
                scenario.Entities.Select(x => new XElement("Entity", new XAttribute("Type", x.Type), new XAttribute("Id", x.Id)))), scenario))),
            new XElement("Categories", Categories.Select(category => NativeFields.Write(new XElement("Category"), category))));
    }

    partial void ReadQuestions(XElement survey, bool responses)
    {
        FreeAll(Questions);
        FreeAll(Versions);
        FreeAll(Categories);
        foreach (XElement element in survey.Element("Questions").Elements())
        {
            QuestionModel question = NativeFields.Read(element, AddQuestion((int)element.Attribute("Id")));
            ReadCaptions(element.Element("Captions"), question.Captions);
            ReadCaptions(element.Element("AnalyseCaptions"), question.AnalyseCaptions);
            question.Categories.AddRange(element.Element("Categories").Elements().Select(x => (int)x.Attribute("Id")));
            question.LinkedResponses.Entries.AddRange(element.Element("LinkedResponses").Elements().Select(x => ((int)x.Attribute("Id"), Enum.Parse<LinkedResponseVisibility>((string)x.Attribute("Visibility")))));
            if (!responses)
                continue;
            foreach (XElement response in element.Element("Responses").Elements())
                ReadCaptions(response.Element("Captions"), NativeFields.Read(response, question.AddResponse((int)response.Attribute("Id"))).Captions);
        }
        foreach (XElement element in survey.Element("Scenarios").Elements())
            NativeFields.Read(element, AddScenario("", "")).Entities.AddRange(element.Elements().Select(x => (Enum.Parse<ScenarioEntityType>((string)x.Attribute("Type")), (int)x.Attribute("Id"))));
        foreach (XElement element in survey.Element("Categories").Elements())
            NativeFields.Read(element, AddCategory(""));
    }

    private static XElement CaptionsXml(string name, Dictionary<int, IntPtr> captions)
    {
        return new XElement(name, NativeCaptions.ToDictionary(captions).Select(x => new XElement("Caption", new XAttribute("LanguageId", x.Key), x.Value)));
    }

    private static void ReadCaptions(XElement element, Dictionary<int, IntPtr> captions)
    {
        foreach (XElement caption in element.Elements())
            NativeCaptions.Set(captions, (int)caption.Attribute("LanguageId"), caption.Value);
    }
}
