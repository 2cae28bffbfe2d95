using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using WelviTix;

internal unsafe partial class QuestionModel
{
    /// <summary>
    /// The value scripts give the question and read through its shortcut (Survey.RunScript); null
    /// when it has none.
    /// </summary>
    internal string Value;
}

/// <summary>
/// The survey's routings, with their targets and captions. Routing names are unique among the
/// routings not deleted; an empty name is no name.
/// </summary>
internal unsafe partial class QuestionnaireModel
{
    /// <summary>
    /// Creates a routing at position (out of range: the last) among the routings of the same
    /// start; null, with the error set, when another routing has the name.
    /// </summary>
    internal FiltreModel AddRouting(string name, RoutingStartType startType, int startQuestionId, int position)
    {
        if (name.Length > 0 && Routing(name) != null)
        {
            ErrorType = ErrorType.NonUniqueRoutingName;
            ATL.AtlString.Set(Error, "A routing named " + name + " exists already.");
            return null;
        }
        List<FiltreModel> start = Filters.FindAll(x => !x.IsDeleted && x.StartType == startType && x.StartQuestionId == startQuestionId);
        if ((uint)position > (uint)start.Count)
            position = start.Count;
        foreach (FiltreModel routing in start.Where(x => x.Position >= position))
            routing.Position++;
        FiltreModel added = new FiltreModel { Id = NextId(Filters), StartType = startType, StartQuestionId = startQuestionId, Position = position };
        ATL.AtlString.Set(added.Name, name);
        added.Stamp(Context.UserId);
        Filters.Add(added);
        return added;
    }

    /// <summary>
    /// The routing of that name that is not deleted, or null.
    /// </summary>
    internal FiltreModel Routing(string name)
    {
        return Filters.Find(x => !x.IsDeleted && ATL.AtlString.Get(x.Name) == name);
    }

    /// <summary>
    /// The question with that shortcut that is not deleted, or null.
    /// </summary>
    internal QuestionModel Question(string shortcut)
    {
        return Questions.Find(x => !x.IsDeleted && ATL.AtlString.Get(x.Alias) == shortcut);
    }

    partial void WriteRoutings(XElement survey)
    {
        survey.Add(new XElement("Routings", Filters.Select(routing => NativeFields.Write(new XElement("Routing",
            new XElement("Targets", routing.Targets.Select(x => new XElement("Target", new XAttribute("Type", x.Type), new XAttribute("Id", x.Id)))),
            new XElement("Captions", routing.Captions.Select(x => CaptionsXml(x.Key.ToString(), x.Value)))), routing))));
    }

    partial void ReadRoutings(XElement survey)
    {
        FreeAll(Filters);
        foreach (XElement element in survey.Element("Routings").Elements())
        {
            FiltreModel routing = NativeFields.Read(element, new FiltreModel());
            routing.Targets.AddRange(element.Element("Targets").Elements().Select(x => (Enum.Parse<RoutingTargetType>((string)x.Attribute("Type")), (int)x.Attribute("Id"))));
            foreach (XElement captions in element.Element("Captions").Elements())
                ReadCaptions(captions, routing.Caption(Enum.Parse<RoutingCaptionType>(captions.Name.LocalName)));
            Filters.Add(routing);
        }
    }
}
