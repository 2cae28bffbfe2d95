/*
 * Turns the survey model into one XML document, kept as the Body of its Questionnaires row, and
 * reads it back. ToXml writes the survey's own attributes, languages, final pages and messages,
 * then calls the area writers in a fixed order. FromXml mirrors this: it always reads questions
 * and revisions, and reads routings, screens and resources only when their flags are set. Save
 * compares the current XML of each question, response and routing with the snapshot in saved,
 * stamps those that differ, then updates the row, or inserts it when no row matched. FromXml
 * retakes that snapshot, so a Save after a Load sees only later edits.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Xml.Linq;
using WelviTix;

/// <summary>
/// The survey document as XML, and its row in the Questionnaires table (the XML is the row's
/// Body). The survey's own fields and languages are written here; every other area of the model
/// writes and reads its own elements in the partial methods below, each implemented in that
/// area's file. The reader is handed the component flags of the load.
/// </summary>
internal unsafe partial class QuestionnaireModel
{
    /// <summary>
    /// A partial method with no implementation is dropped together with its calls, so an area that
    /// supplies none writes and reads nothing.
    /// </summary>
    partial void WriteQuestions(XElement survey);
    partial void ReadQuestions(XElement survey, bool responses);
    partial void WriteRoutings(XElement survey);
    partial void ReadRoutings(XElement survey);
    partial void WriteScreens(XElement survey);
    partial void ReadScreens(XElement survey);
    partial void WriteResources(XElement survey);
    partial void ReadResources(XElement survey);
    partial void WriteRevisions(XElement survey);
    partial void ReadRevisions(XElement survey);

    /// <summary>
    /// The XML of each question, response and routing as last loaded or saved; Save stamps those
    /// whose XML has changed since.
    /// </summary>
    private Dictionary<RecordModel, string> saved = new Dictionary<RecordModel, string>();

    /// <summary>
    /// The XML of each question (without its responses), response and routing.
    /// </summary>
    private Dictionary<RecordModel, string> RecordsXml()
    {
        // This scratch element holds only questions and routings, so the other areas' XML is not
        // built just to compare records.
        XElement survey = new XElement("Survey");
        WriteQuestions(survey);
        WriteRoutings(survey);
        // Responses are gathered before they are cut from their questions, so each question's
        // string leaves out its responses while each response keeps its own string.
        List<XElement> questions = survey.Element("Questions").Elements().ToList();
        List<XElement> responses = questions.SelectMany(x => x.Element("Responses").Elements()).ToList();
        questions.ForEach(x => x.Element("Responses").RemoveNodes());
        // Zip pairs models with elements by position. This depends on WriteQuestions emitting
        // questions and their responses in the order of Questions and each Responses list, and on
        // WriteRoutings following Filters. Zip stops at the shorter sequence.
        return Questions.Concat<RecordModel>(Questions.SelectMany(x => x.Responses)).Concat(Filters)
            .Zip(questions.Concat(responses).Concat(survey.Element("Routings").Elements())).ToDictionary(x => x.First, x => x.Second.ToString());
    }

    internal XElement ToXml()
    {
        XElement survey = new XElement("Survey",
            new XAttribute("Id", Id),
            new XAttribute("Name", Name),
            new XAttribute("PortalId", PortalId),
            new XAttribute("DefaultLanguageId", DefaultLanguageId),
            new XAttribute("DefaultPageTemplateId", DefaultPagesTemplateId),
            new XAttribute("Version", Version),
            new XAttribute("CreatedBy", CreatedBy),
            new XAttribute("CreatedAt", CreatedAt),
            new XAttribute("UpdatedBy", UpdatedBy),
            new XAttribute("UpdatedAt", UpdatedAt),
            new XElement("Description", Description),
            new XElement("Languages", Languages.Select(x => new XElement("Language", new XAttribute("Id", x.Id), new XAttribute("LocaleName", ATL.AtlString.Get(x.LocaleName))))),
            new XElement("FinalPages", FinalPages.Select(x => new XElement("FinalPage", new XAttribute("Type", x.Key), x.Value))),
            new XElement("Messages", Messages.SelectMany(m => NativeCaptions.ToDictionary(m.Value).Select(x => new XElement("Message", new XAttribute("LanguageId", x.Key), new XAttribute("Type", m.Key), x.Value)))));
        // The deletion attributes are present only for a deleted survey.
        if (IsDeleted)
            survey.Add(new XAttribute("DeletedBy", DeletedBy), new XAttribute("DeletedAt", DeletedAt));
        WriteQuestions(survey);
        WriteRoutings(survey);
        WriteScreens(survey);
        WriteResources(survey);
        WriteRevisions(survey);
        return survey;
    }

    /// <summary>
    /// When a flag is false, the matching area is not read, and its current contents are left as
    /// they are.
    /// </summary>
    internal void FromXml(XElement survey, bool responses, bool routings, bool screens, bool resources)
    {
        Name = (string)survey.Attribute("Name");
        PortalId = (int)survey.Attribute("PortalId");
        DefaultLanguageId = (int)survey.Attribute("DefaultLanguageId");
        DefaultPagesTemplateId = (int)survey.Attribute("DefaultPageTemplateId");
        Version = (string)survey.Attribute("Version");
        Description = (string)survey.Element("Description");
        // The old languages are freed before the stored ones are added, so a second load does not
        // duplicate them.
        FreeAll(Languages);
        foreach (XElement language in survey.Element("Languages").Elements())
            AddLanguage((int)language.Attribute("Id"), (string)language.Attribute("LocaleName"));
        FinalPages.Clear();
        foreach (XElement page in survey.Element("FinalPages").Elements())
            FinalPages[Enum.Parse<SurveyFinalPageType>((string)page.Attribute("Type"))] = page.Value;
        // Only the texts are freed; the type keys of Messages stay. The next loop indexes Messages
        // by the stored Type, so a type that is not a key throws.
        foreach (Dictionary<int, IntPtr> texts in Messages.Values)
            NativeCaptions.Free(texts);
        foreach (XElement message in survey.Element("Messages").Elements())
            NativeCaptions.Set(Messages[Enum.Parse<SurveyMessage>((string)message.Attribute("Type"))], (int)message.Attribute("LanguageId"), message.Value);
        ReadQuestions(survey, responses);
        if (routings)
            ReadRoutings(survey);
        if (screens)
            ReadScreens(survey);
        if (resources)
            ReadResources(survey);
        ReadRevisions(survey);
        // Taken after every reader has run, so the records compared by the next Save are the ones
        // just loaded.
        saved = RecordsXml();
    }

    internal static XElement ParseXml(string data)
    {
        // PreserveWhitespace keeps whitespace in text values, such as the description and
        // messages, as stored.
        return XElement.Parse(data, LoadOptions.PreserveWhitespace);
    }

    /// <summary>
    /// Reads the row with the model's id, whatever its kind; false, with the error set, when there
    /// is none.
    /// </summary>
    internal bool Load(OdbcConnection db, bool responses, bool routings, bool screens, bool resources)
    {
        // The row is matched by Id alone, so a row of any Kind is read, and Kind is then taken
        // from it.
        using (OdbcCommand command = Command(db, "SELECT Kind, Body FROM Questionnaires WHERE Id = ?", Id))
        using (OdbcDataReader reader = command.ExecuteReader())
        {
            if (!reader.Read())
            {
                ErrorType = ErrorType.NoQuestionnaire;
                ATL.AtlString.Set(Error, "No questionnaire with id " + Id + " is stored.");
                return false;
            }
            Kind = Convert.ToInt32(reader[0]);
            XElement body = ParseXml((string)reader[1]);
            FromXml(body, responses, routings, screens, resources);
            // The audit fields come from the same body after FromXml. Id is passed by reference,
            // so it can be overwritten here.
            RecordModel.ReadAudit(body, ref Id, ref CreatedBy, ref CreatedAt, ref UpdatedBy, ref UpdatedAt, ref IsDeleted, ref DeletedBy, ref DeletedAt);
        }
        ATL.AtlString.Set(Error, "");
        return true;
    }

    /// <summary>
    /// Writes the row; a new questionnaire (id -1) gets the next free id and its creation fields.
    /// </summary>
    internal bool Save(OdbcConnection db)
    {
        // A record missing from saved, such as one added since the load, counts as changed and is
        // stamped.
        foreach (KeyValuePair<RecordModel, string> record in RecordsXml().Where(x => !saved.TryGetValue(x.Key, out string xml) || xml != x.Value))
            record.Key.Stamp(Context.UserId);
        // The snapshot is retaken after stamping, so whatever the stamps change in the XML is not
        // seen as an edit on the next Save.
        saved = RecordsXml();
        DateTime now = DateTime.Now;
        // A negative id means an unsaved survey. It takes MAX(Id) + 1: with stored ids 3 and 7 it
        // gets 8, and with an empty table it gets 1.
        if (Id < 0)
        {
            using (OdbcCommand command = Command(db, "SELECT COALESCE(MAX(Id), 0) + 1 FROM Questionnaires"))
                Id = Convert.ToInt32(command.ExecuteScalar());
            CreatedBy = Context.UserId;
            CreatedAt = now;
        }
        UpdatedBy = Context.UserId;
        UpdatedAt = now;
        // DBNull clears the deletion columns of a survey that is not deleted. The order matches
        // the placeholders of both statements below, with Id last, so one array serves both.
        object[] values = { Kind, PortalId, CreatedBy, CreatedAt, UpdatedBy, UpdatedAt, IsDeleted ? DeletedBy : DBNull.Value, IsDeleted ? DeletedAt : DBNull.Value, ToXml().ToString(), Id };
        using (OdbcCommand update = Command(db, "UPDATE Questionnaires SET Kind = ?, PortalId = ?, CreatedBy = ?, CreatedAt = ?, UpdatedBy = ?, UpdatedAt = ?, DeletedBy = ?, DeletedAt = ?, Body = ? WHERE Id = ?", values))
        {
            // Zero rows updated means no row has this Id yet, so the same values are inserted
            // instead.
            if (update.ExecuteNonQuery() == 0)
            {
                using (OdbcCommand insert = Command(db, "INSERT INTO Questionnaires (Kind, PortalId, CreatedBy, CreatedAt, UpdatedBy, UpdatedAt, DeletedBy, DeletedAt, Body, Id) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", values))
                    insert.ExecuteNonQuery();
            }
        }
        ATL.AtlString.Set(Error, "");
        return true;
    }

    /// <summary>
    /// Parameters are bound by position to the ? placeholders, in the order the values are given.
    /// </summary>
    internal static OdbcCommand Command(OdbcConnection db, string sql, params object[] values)
    {
        OdbcCommand command = new OdbcCommand(sql, db);
        foreach (object value in values)
            command.Parameters.Add(new OdbcParameter { Value = value });
        return command;
    }
}

internal static unsafe partial class Module1
{
    /// <summary>
    /// Find gives null for an unknown id; Remove(null) then returns false, so nothing is freed.
    /// </summary>
    internal static void CQuestionnaire__RemoveLanguage(CQuestionnaire* q, int languageId)
    {
        List<LanguageModel> languages = QuestionnaireOf(q).Languages;
        LanguageModel language = languages.Find(x => x.Id == languageId);
        if (languages.Remove(language))
            language.Free();
    }

    /// <summary>
    /// The stored questionnaires of that kind, id to portal id, in id order; with a column, only
    /// those whose column holds value.
    /// </summary>
    internal static Dictionary<int, int> CQuestionnaire__FindStored(OdbcConnection db, int kind, string column = null, int value = 0)
    {
        Dictionary<int, int> found = new Dictionary<int, int>();
        // The column name becomes part of the SQL text, while kind and value are bound as
        // parameters.
        string sql = "SELECT Id, PortalId FROM Questionnaires WHERE Kind = ?" + (column == null ? "" : " AND " + column + " = ?") + " ORDER BY Id";
        using (OdbcCommand command = QuestionnaireModel.Command(db, sql, column == null ? new object[] { kind } : new object[] { kind, value }))
        using (OdbcDataReader reader = command.ExecuteReader())
        {
            while (reader.Read())
                found[Convert.ToInt32(reader[0])] = Convert.ToInt32(reader[1]);
        }
        return found;
    }
}
