using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace WelviTix
{
    /// <summary>
    /// Templates and derived surveys. A template is a survey document stored with its kind (1 survey
    /// template, 2 questions template); a derived survey is a copy of the document made through its
    /// XML. A template's dynamic settings are the {{Name}} placeholders in its captions and resource
    /// names.
    /// </summary>
    partial class Survey
    {
        private static readonly Regex Placeholder = new Regex(@"\{\{(\w+)\}\}");

        protected Survey(IContext context, int kind) : this(context)
        {
            Model.Kind = kind;
        }

        /// <summary>
        /// Reads the stored questionnaire with that id into survey; null when there is none of the
        /// survey's kind.
        /// </summary>
        internal static T Read<T>(T survey, int id) where T : Survey
        {
            int kind = survey.Model.Kind;
            survey.Model.Id = id;
            survey.Reload();
            if (survey.IsLoaded() && survey.Model.Kind == kind)
                return survey;
            survey.Dispose();
            return null;
        }

        /// <summary>
        /// The ids of the stored questionnaires of that kind.
        /// </summary>
        internal static IEnumerable<int> Stored(int kind)
        {
            return Module1.CQuestionnaire__FindStored(Persistent_.Database, kind).Keys;
        }

        /// <summary>
        /// A copy of the document of that kind: with this one's id, or a new one (given on save).
        /// </summary>
        internal Survey Derive(int kind, bool keepId)
        {
            Survey survey = New(kind);
            string xml = "";
            SaveToXML(ref xml);
            survey.LoadFromXML(xml);
            if (keepId)
                survey.Model.Id = Id;
            return survey;
        }

        /// <summary>
        /// The survey becomes a template of that kind: its stored row too.
        /// </summary>
        private Survey Transform(int kind)
        {
            Model.Kind = kind;
            SaveAll();
            return Read(New(kind), Id);
        }

        private Survey New(int kind)
        {
            return kind == 1 ? new SurveyTemplate(context) : kind == 2 ? new QuestionsTemplate(context) : new Survey(context);
        }

        private static Survey Saved(Survey survey)
        {
            survey.SaveAll();
            return survey;
        }

        /// <summary>
        /// Each placeholder once: a response's caption that is only a placeholder is a Responses
        /// setting, a resource's name that is one a Resource setting, any other a Text setting.
        /// </summary>
        public virtual IEnumerable<IDynamicSetting> DynamicSettings
        {
            get
            {
                List<(DynamicSettingType, string)> settings = new List<(DynamicSettingType, string)>();
                foreach ((CaptionEntityType EntityType, int CaptionType, int EntityId, Dictionary<int, IntPtr> Texts) map in Model.CaptionMaps())
                {
                    foreach (string text in NativeCaptions.ToDictionary(map.Texts).Values)
                        settings.AddRange(Placeholder.Matches(text).Select(x => (map.EntityType == CaptionEntityType.Response && x.Value == text ? DynamicSettingType.Responses : DynamicSettingType.Text, x.Groups[1].Value)));
                }
                settings.AddRange(resources.Select(x => x.Name).SelectMany(name => Placeholder.Matches(name).Where(x => x.Value == name)).Select(x => (DynamicSettingType.Resource, x.Groups[1].Value)));
                return settings.Distinct().Select(x => new DynamicSetting(x.Item1, x.Item2)).ToList();
            }
        }

        /// <summary>
        /// Applies the settings: a Text setting's value replaces its placeholder in the captions; a
        /// Responses setting's responses take the place of each response whose caption is its
        /// placeholder, each with a resource made from its file, if it has one; the resource that a
        /// Resource setting's placeholder names takes the file that its value is the path of.
        /// </summary>
        internal void Merge(IEnumerable<IDynamicSetting> settings)
        {
            foreach (IDynamicSetting setting in settings)
            {
                string placeholder = "{{" + setting.Name + "}}";
                if (setting.Type == DynamicSettingType.Text)
                {
                    foreach ((CaptionEntityType EntityType, int CaptionType, int EntityId, Dictionary<int, IntPtr> Texts) map in Model.CaptionMaps())
                        NativeCaptions.Set(map.Texts, NativeCaptions.ToDictionary(map.Texts).ToDictionary(x => x.Key, x => x.Value.Replace(placeholder, setting.Value)));
                }
                else if (setting.Type == DynamicSettingType.Resource && resources[placeholder] != null)
                    Load(resources[placeholder], setting.Value);
                else if (setting.Type == DynamicSettingType.Responses)
                {
                    foreach (QuestionModel question in Model.Questions)
                    {
                        foreach (ResponseModel response in question.Responses.Where(x => NativeCaptions.ToDictionary(x.Captions).Values.Contains(placeholder)).ToList())
                            Model.Expand(question, response, setting.Responses.Select(x => (x.MainCaption, string.IsNullOrEmpty(x.ResourcePath) ? -1 : Load(resources.Create(""), x.ResourcePath).Id)).ToList());
                    }
                }
            }
        }

        /// <summary>
        /// The resource takes the file's name, and its data in the default language.
        /// </summary>
        private IResource Load(IResource resource, string path)
        {
            IResourceFile file = resource.TranslatedFiles[DefaultLanguageId];
            resource.Name = file.FileLocation = Path.GetFileName(path);
            file.Data = File.ReadAllBytes(path);
            return resource;
        }

        /// <summary>
        /// Records a save in the survey's history, also per user and session.
        /// </summary>
        private void RecordSave()
        {
            Action action = new Action { userId = context.UserId, sessionId = context.SessionId ?? "" };
            (history ??= new List<Action>()).Add(action);
            (usersSessionsHistory ??= new Dictionary<int, Dictionary<string, List<Action>>>()).TryAdd(action.userId, new Dictionary<string, List<Action>>());
            usersSessionsHistory[action.userId].TryAdd(action.sessionId, new List<Action>());
            usersSessionsHistory[action.userId][action.sessionId].Add(action);
        }

        /// <summary>
        /// The users whose saves the history holds.
        /// </summary>
        internal string Authors()
        {
            return usersSessionsHistory == null ? "" : string.Join(",", usersSessionsHistory.Keys);
        }
    }
}
