using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Scripts;

namespace WelviTix
{
    partial class Survey
    {
        public virtual DateTime CreatedAt
        {
            get { return Model.CreatedAt; }
        }

        public virtual bool Delete()
        {
            Model.IsDeleted = true;
            Model.DeletedBy = context.UserId;
            Model.DeletedAt = DateTime.Now;
            return SaveAll();
        }

        public virtual DateTime DeletedAt
        {
            get { return Model.DeletedAt; }
        }

        public virtual bool Restore()
        {
            Model.IsDeleted = false;
            Model.DeletedBy = -1;
            Model.DeletedAt = default(DateTime);
            return SaveAll();
        }

        /// <summary>
        /// The whole document is one stored record, so saving the survey saves all of it.
        /// </summary>
        public virtual bool Save()
        {
            return SaveAll();
        }

        public virtual DateTime UpdatedAt
        {
            get { return Model.UpdatedAt; }
        }

        /// <summary>
        /// Copies the theme's properties over the survey's.
        /// </summary>
        public virtual void ApplyTheme(ITheme theme)
        {
            foreach (IThemeProperty property in theme.Properties)
                ThemeProperties[property.Name] = property.Value;
        }

        public virtual bool CheckAll(out ICollection<ISurveyIntegrityError> errors)
        {
            return Check(out errors, Model.CheckQuestions, Model.CheckRoutings, Model.CheckElements);
        }

        public virtual bool CheckElementsStructure(out ICollection<ISurveyIntegrityError> errors)
        {
            return Check(out errors, Model.CheckElements);
        }

        public virtual bool CheckQuestionsStructure(out ICollection<ISurveyIntegrityError> errors)
        {
            return Check(out errors, Model.CheckQuestions);
        }

        /// <summary>
        /// Whether a resource file of the survey, not deleted, has that location.
        /// </summary>
        public virtual bool CheckResourceFileLocationAlreadyExist(string resourceFileLocation)
        {
            return Model.Media.Any(x => x.BaseType == Module.Library.BaseTypeMedia_.BT_Resource && !x.IsDeleted && x.FileLocation == resourceFileLocation);
        }

        public virtual bool CheckRoutings(out ICollection<ISurveyIntegrityError> errors)
        {
            return Check(out errors, Model.CheckRoutings);
        }

        /// <summary>
        /// An action's script is statements, a condition is an expression, whatever their type.
        /// </summary>
        public virtual IMethodResult CompileScript(RoutingActionType routingActionType, string script)
        {
            return Routing.Compiled(ScriptInterpreter.CompileStatements(script));
        }

        public virtual IMethodResult CompileScript(RoutingConditionType routingConditionType, string script)
        {
            return Routing.Compiled(ScriptInterpreter.CompileCondition(script));
        }

        /// <summary>
        /// A stored copy of the survey, as a template of its own.
        /// </summary>
        public virtual IQuestionsTemplate CopyAsQuestionsTemplate()
        {
            return (IQuestionsTemplate)Saved(Derive(2, false));
        }

        public virtual ISurveyTemplate CopyAsSurveyTemplate()
        {
            return (ISurveyTemplate)Saved(Derive(1, false));
        }

        /// <summary>
        /// A condition and its script are the same text in the script language: the text, or null
        /// when it is no valid condition.
        /// </summary>
        public virtual string CreateConditionFromScript(string script)
        {
            return ScriptInterpreter.CompileCondition(script) == null ? script : null;
        }

        public virtual unsafe IInterview CreateInterview(int seed)
        {
            return new Interview(context, questionnaire, seed);
        }

        public virtual string CreateScriptFromCondition(string condition)
        {
            return CreateConditionFromScript(condition);
        }

        /// <summary>
        /// A copy, not stored, of the page with its elements, its questions and their routings.
        /// </summary>
        public virtual ISurveyResult CreateSubSurveyForScreen(IElement page)
        {
            Survey survey = Derive(0, false);
            survey.Model.KeepScreen(page.Id);
            return new SurveyResult { Survey = survey };
        }

        /// <summary>
        /// A copy of the survey (of a template: a survey made from it, placeholders and all) that is
        /// not stored.
        /// </summary>
        public virtual ISurveyResult CreateSurveyForTesting()
        {
            return new SurveyResult { Survey = Derive(0, false) };
        }

        public virtual unsafe IDefaultControlCollection DefaultControls
        {
            get { return new DefaultControlCollection(questionnaire); }
        }

        public virtual unsafe IExtensionPropertyCollection DefaultPageTemplateProperties
        {
            get { return new ExtensionPropertyCollection(questionnaire, (CDOMElement*)Model.DefaultPageTemplate.Block); }
        }

        /// <summary>
        /// A stored copy of the survey, of its kind, with an id of its own.
        /// </summary>
        public virtual ISurveyResult DuplicateSurvey()
        {
            Survey survey = Derive(Model.Kind, false);
            return new SurveyResult { Survey = survey, Success = survey.SaveAll() };
        }

        /// <summary>
        /// A survey without resources has nothing to extract. Each resource file that is not
        /// deleted nor external is written to the survey's resources folder, and its path kept.
        /// </summary>
        public virtual unsafe bool ExtractResources()
        {
            if (Module1.CQuestionnaire__GetMediaCount(questionnaire) == 0)
                return true;
            foreach (MediaResourceModel file in Model.ResourceFiles)
                ATL.AtlString.Set(file.FilePath, file.ExtractFile(ResourcesFolder(Persistent_.GetResourcesPathString())));
            return true;
        }

        public virtual void FillEmptyTranslations(int srcLangId, int tgtLangId)
        {
            FillEmptyTranslations(srcLangId, tgtLangId, GetCaptions());
        }

        /// <summary>
        /// Each of the captions that is empty in the target language gets its text in the source
        /// language.
        /// </summary>
        public virtual void FillEmptyTranslations(int srcLangId, int tgtLangId, IList<Caption> captionsToFill)
        {
            foreach (Caption caption in captionsToFill)
            {
                Dictionary<int, IntPtr> texts = Model.CaptionMap(caption);
                if (texts != null && NativeCaptions.Text(texts, tgtLangId).Length == 0)
                    NativeCaptions.Set(texts, tgtLangId, NativeCaptions.Text(texts, srcLangId));
            }
        }

        /// <summary>
        /// The captions that are empty in that language and have a text in another.
        /// </summary>
        public virtual IList<Caption> FindCaptionsWithMissingTranslation(int langId)
        {
            string text;
            return GetCaptions().Where(x => !(x.Translations.TryGetValue(langId, out text) && text.Length > 0) && x.Translations.Values.Any(t => t.Length > 0)).ToList();
        }

        /// <summary>
        /// The captions of the questions, responses, routings and elements and the survey's
        /// messages, each with its texts per language; the reference text is the one in the
        /// default language.
        /// </summary>
        public virtual IList<Caption> GetCaptions()
        {
            List<Caption> captions = new List<Caption>();
            foreach ((CaptionEntityType EntityType, int CaptionType, int EntityId, Dictionary<int, IntPtr> Texts) map in Model.CaptionMaps())
            {
                IDictionary<int, string> translations = NativeCaptions.ToDictionary(map.Texts);
                string reference;
                translations.TryGetValue(DefaultLanguageId, out reference);
                captions.Add(new Caption(map.CaptionType, map.EntityId, map.EntityType, reference ?? "", translations));
            }
            return captions;
        }

        /// <summary>
        /// An unset page reads as empty.
        /// </summary>
        public virtual string GetFinalPage(SurveyFinalPageType pageType)
        {
            string text;
            return Model.FinalPages.TryGetValue(pageType, out text) ? text : "";
        }

        /// <summary>
        /// The survey's messages that have a text in the context's language.
        /// </summary>
        public virtual IDictionary<SurveyMessage, string> GetMessages()
        {
            return Model.Messages.Where(x => x.Value.ContainsKey(context.LanguageId) && NativeCaptions.Text(x.Value, context.LanguageId).Length > 0).ToDictionary(x => x.Key, x => NativeCaptions.Text(x.Value, context.LanguageId));
        }

        public virtual IStructureModificationResult IndentQuestions(IEnumerable<int> questionIds)
        {
            return Edit(() => Model.IndentQuestions(questionIds));
        }

        /// <summary>
        /// Inserts a copy of the template, with the settings applied, as QuestionnaireModel.Insert
        /// says; the template is left as it was.
        /// </summary>
        public virtual IStructureModificationResult InsertFromQuestionsTemplate(IQuestionsTemplate template, IEnumerable<IDynamicSetting> settings, int targetParentId, int targetPosition)
        {
            using (Survey copy = ((Survey)template).Derive(2, false))
            {
                copy.Merge(settings);
                return Edit(() => Model.Insert(copy.Model, targetParentId, targetPosition));
            }
        }

        public virtual bool LoadFromXML(string data)
        {
            Model.FromXml(QuestionnaireModel.ParseXml(data), true, true, true, true);
            return true;
        }

        /// <summary>
        /// The interview saved under that seed, or null.
        /// </summary>
        public virtual unsafe IInterview LoadInterview(int seed)
        {
            Interview interview = new Interview(context, questionnaire, seed);
            if (interview.Load())
                return interview;
            interview.Dispose();
            return null;
        }

        public virtual IStructureModificationResult MergeQuestionPages(int firstQuestionId, int lastQuestionId)
        {
            return Edit(() => Model.MergeQuestionPages(firstQuestionId, lastQuestionId));
        }

        public virtual IStructureModificationResult MoveElement(int elementId, int targetParentId, int targetPosition)
        {
            return Edit(() => Model.MoveElement(elementId, targetParentId, targetPosition));
        }

        public virtual IStructureModificationResult MoveQuestions(IEnumerable<int> questionIds, int targetParentId, int targetPosition)
        {
            return Edit(() => Model.MoveQuestions(questionIds, targetParentId, targetPosition));
        }

        public virtual IStructureModificationResult MoveRoutings(IEnumerable<int> routingIds, RoutingStartType routingStartType, int startQuestionId, int targetPosition)
        {
            return Edit(() => Model.MoveRoutings(routingIds, routingStartType, startQuestionId, targetPosition));
        }

        public virtual bool ReadFromExchangeFormat(byte[] data)
        {
            return ReadExchange(new MemoryStream(data), Persistent_.GetResourcesPathString());
        }

        public virtual bool ReadFromExchangeFormat(string path)
        {
            return ReadFromExchangeFormat(path, Persistent_.GetResourcesPathString());
        }

        public virtual bool ReadFromExchangeFormat(string path, string resourcePath)
        {
            using (FileStream stream = File.OpenRead(path))
                return ReadExchange(stream, resourcePath);
        }

        /// <summary>
        /// Every file's path goes back to the resources path, as when its data is replaced.
        /// </summary>
        public virtual unsafe void ResetResourcePath()
        {
            foreach (MediaResourceModel file in Model.Media)
                Module1.setFilePath((CMediaResource*)file.Block, Persistent_.GetResourcesPathString());
        }

        public virtual IRevisionCollection Revisions
        {
            get { return new RevisionCollection(context, this); }
        }

        /// <summary>
        /// Runs the statements on the values of the questions their shortcuts name; false, with
        /// nothing changed, when they do not compile or name a shortcut no question has.
        /// </summary>
        public virtual bool RunScript(string script)
        {
            try
            {
                if (ScriptInterpreter.Shortcuts(script).Any(shortcut => Model.Question(shortcut) == null))
                    return false;
                ScriptInterpreter.RunStatements(script, shortcut => Model.Question(shortcut).Value, (shortcut, value) => Model.Question(shortcut).Value = Convert.ToString(value, CultureInfo.InvariantCulture));
                return true;
            }
            catch (ScriptException)
            {
                return false;
            }
        }

        /// <summary>
        /// Saves the positions of the questions moved since their positions were last saved.
        /// </summary>
        public virtual unsafe IMethodResult SaveMovedQuestionsPositions()
        {
            return SaveQuestionPositions(Model.Questions.Where(x => Model.MovedQuestions.Contains(x.Id)).Select(x => (IQuestion)new Question(context, questionnaire, (CQuestion*)x.Block)).ToList());
        }

        /// <summary>
        /// The positions are the questions' place in the document, saved with them.
        /// </summary>
        public virtual IMethodResult SaveQuestionPositions(IEnumerable<IQuestion> questions)
        {
            Model.MovedQuestions.ExceptWith(questions.Select(x => x.Id));
            return SaveQuestions(questions);
        }

        /// <summary>
        /// Stamps the questions and saves the document, which holds them, once.
        /// </summary>
        public virtual IMethodResult SaveQuestions(IEnumerable<IQuestion> questions)
        {
            foreach (IQuestion question in questions)
                ((Question)question).Model.Stamp(context.UserId);
            return new MethodResult { Success = SaveAll() };
        }

        /// <summary>
        /// Stamps the routings and saves the document, which holds them, once.
        /// </summary>
        public virtual IMethodResult SaveRoutings(IEnumerable<IRouting> routings)
        {
            foreach (IRouting routing in routings)
                ((Routing)routing).Model.Stamp(context.UserId);
            return new MethodResult { Success = SaveAll() };
        }

        public virtual bool SaveToExchangeFormat(ref byte[] data)
        {
            MemoryStream stream = new MemoryStream();
            if (!WriteExchange(stream, Persistent_.GetResourcesPathString()))
                return false;
            data = stream.ToArray();
            return true;
        }

        public virtual bool SaveToExchangeFormat(string path)
        {
            return SaveToExchangeFormat(path, Persistent_.GetResourcesPathString());
        }

        public virtual bool SaveToExchangeFormat(string path, string resourcePath)
        {
            using (FileStream stream = File.Create(path))
                return WriteExchange(stream, resourcePath);
        }

        public virtual bool SaveToXML(ref string data)
        {
            data = Model.ToXml().ToString();
            return true;
        }

        /// <summary>
        /// Sets the texts of each caption; a caption that GetCaptions does not list is left out.
        /// </summary>
        public virtual void SetCaptions(IList<Caption> captions)
        {
            foreach (Caption caption in captions)
            {
                Dictionary<int, IntPtr> texts = Model.CaptionMap(caption);
                if (texts != null)
                    NativeCaptions.Set(texts, caption.Translations);
            }
        }

        /// <summary>
        /// The default language must be one of the survey's languages.
        /// </summary>
        public virtual IMethodResult SetDefaultLanguage(int languageId)
        {
            MethodResult result = new MethodResult();
            if (languages[languageId] == null)
            {
                result.Success = false;
                result.Error = new Error { Type = ErrorType.InvalidLanguage };
                return result;
            }
            DefaultLanguageId = languageId;
            return result;
        }

        /// <summary>
        /// The default page template must be one of the survey's page templates.
        /// </summary>
        public virtual IMethodResult SetDefaultPageTemplate(int id)
        {
            if (pageTemplates[id] == null)
                return new MethodResult { Success = false, Error = new Error { Type = ErrorType.CannotLoadPageTemplate } };
            Model.DefaultPagesTemplateId = id;
            return new MethodResult();
        }

        public virtual void SetFinalPage(SurveyFinalPageType pageType, string text)
        {
            Model.FinalPages[pageType] = text;
        }

        public virtual IStructureModificationResult SplitQuestionPages(int firstQuestionId, int lastQuestionId)
        {
            return Edit(() => Model.SplitQuestionPages(firstQuestionId, lastQuestionId));
        }

        /// <summary>
        /// Whether every routing's condition and action script compile.
        /// </summary>
        public virtual bool TestCode()
        {
            return routings.All(routing => routing.Compile());
        }

        public virtual IThemePropertyCollection ThemeProperties
        {
            get { return SurveyTheme.Properties; }
        }

        /// <summary>
        /// The survey, stored, becomes a template.
        /// </summary>
        public virtual IQuestionsTemplate TransformIntoQuestionsTemplate()
        {
            return (IQuestionsTemplate)Transform(2);
        }

        public virtual ISurveyTemplate TransformIntoSurveyTemplate()
        {
            return (ISurveyTemplate)Transform(1);
        }

        public virtual IStructureModificationResult UnindentQuestions(IEnumerable<int> questionIds)
        {
            return Edit(() => Model.UnindentQuestions(questionIds));
        }

        /// <summary>
        /// Brings the document to the version this engine writes.
        /// </summary>
        public virtual void Upgrade()
        {
            Model.Version = QuestionnaireModel.EngineVersion;
        }

        public virtual string Version
        {
            get { return Model.Version; }
        }

        public virtual string Description
        {
            get { return Model.Description; }
            set { Model.Description = value; }
        }

        public virtual string Name
        {
            get { return Model.Name; }
        }

        public virtual bool SetName(string name)
        {
            Model.Name = name;
            return true;
        }

        ICategoryCollection ISurvey.Categories
        {
            get { return categories; }
        }

        partial class CategoryCollection : ICategoryCollection
        {
            public virtual unsafe ICategory Create(string name)
            {
                return new Category(context, questionnaire, (CQuestionClass*)NativeModel.Of<QuestionnaireModel>(questionnaire).AddCategory(name).Block);
            }

            /// <summary>
            /// The category of that name that is not deleted, or null.
            /// </summary>
            public virtual unsafe ICategory this[string name]
            {
                get
                {
                    QuestionClassModel category = NativeModel.Of<QuestionnaireModel>(questionnaire).Category(name);
                    return category == null ? null : new Category(context, questionnaire, (CQuestionClass*)category.Block);
                }
            }
        }

        partial class ControlCollection
        {
            public virtual unsafe IControl Create(string name)
            {
                return new Control(context, (CMediaResource*)ModelOf(questionnaire).AddMedia(Module.Library.BaseTypeMedia_.BT_Control, name, -1).Block);
            }

            public virtual unsafe IControl this[string name]
            {
                get { return FindMedia(questionnaire, Module.Library.BaseTypeMedia_.BT_Control, x => ATL.AtlString.Get(x.Name) == name, x => new Control(context, (CMediaResource*)x.Block)); }
            }
        }

        partial class ElementCollection
        {
            /// <summary>
            /// Creates an element of no parent at position among the survey's elements (out of
            /// range: the last).
            /// </summary>
            public virtual unsafe IElement Create(int position)
            {
                return new Element(context, questionnaire, (CDOMElement*)NativeModel.Of<QuestionnaireModel>(questionnaire).AddElement(null, position).Block);
            }

            public virtual IElement Create()
            {
                return Create(-1);
            }
        }

        partial class LanguageCollection
        {
            public virtual unsafe void Remove(int id)
            {
                Module1.CQuestionnaire__RemoveLanguage(questionnaire, id);
            }
        }

        partial class MediaCollection
        {
            public virtual unsafe IMedia Create()
            {
                return new Media(context, questionnaire, (CMedia*)ModelOf(questionnaire).AddOES().Block);
            }
        }

        partial class PageTemplateCollection
        {
            public virtual unsafe IPageTemplate Create(string name)
            {
                return new PageTemplate(context, (CMediaResource*)ModelOf(questionnaire).AddMedia(Module.Library.BaseTypeMedia_.BT_PageTemplate, name, -1).Block);
            }

            public virtual unsafe IPageTemplate this[int id]
            {
                get { return FindMedia(questionnaire, Module.Library.BaseTypeMedia_.BT_PageTemplate, x => x.Id == id, x => new PageTemplate(context, (CMediaResource*)x.Block)); }
            }

            public virtual unsafe IPageTemplate this[string name]
            {
                get { return FindMedia(questionnaire, Module.Library.BaseTypeMedia_.BT_PageTemplate, x => ATL.AtlString.Get(x.Name) == name, x => new PageTemplate(context, (CMediaResource*)x.Block)); }
            }
        }

        partial class QuestionCollection
        {
            /// <summary>
            /// Creates a question as the child at position (out of range: the last) of the question
            /// parentId (none: the top level).
            /// </summary>
            public virtual unsafe IQuestion Create(int parentId, int position, string shortcut)
            {
                QuestionModel question = NativeModel.Of<QuestionnaireModel>(questionnaire).InsertQuestion(parentId, position);
                ATL.AtlString.Set(question.Alias, shortcut);
                return new Question(context, questionnaire, (CQuestion*)question.Block, false);
            }

            public virtual IQuestion Create(string shortcut)
            {
                return Create(-1, -1, shortcut);
            }

            /// <summary>
            /// The question with that shortcut that is not deleted, or null.
            /// </summary>
            public virtual unsafe IQuestion this[string shortcut]
            {
                get { return Wrap(NativeModel.Of<QuestionnaireModel>(questionnaire).Question(shortcut)); }
            }

            /// <summary>
            /// The question with that id, deleted or not, or null.
            /// </summary>
            public virtual unsafe IQuestion this[int id]
            {
                get { return Wrap(NativeModel.Of<QuestionnaireModel>(questionnaire).Question(id)); }
            }

            private unsafe IQuestion Wrap(QuestionModel question)
            {
                return question == null ? null : new Question(context, questionnaire, (CQuestion*)question.Block);
            }
        }

        partial class ResourceCollection
        {
            /// <summary>
            /// A resource whose default file is in the survey's default language.
            /// </summary>
            public virtual unsafe IResource Create(string name)
            {
                QuestionnaireModel model = ModelOf(questionnaire);
                return new Resource(context, questionnaire, (CMediaResource*)model.AddMedia(Module.Library.BaseTypeMedia_.BT_Resource, name, model.DefaultLanguageId).Block);
            }

            public virtual unsafe IResource this[string name]
            {
                get
                {
                    int defaultLanguageId = ModelOf(questionnaire).DefaultLanguageId;
                    return FindMedia(questionnaire, Module.Library.BaseTypeMedia_.BT_Resource, x => x.LanguageId == defaultLanguageId && ATL.AtlString.Get(x.Name) == name, x => new Resource(context, questionnaire, (CMediaResource*)x.Block));
                }
            }
        }

        partial class RoutingCollection
        {
            public virtual IRouting Create(string name)
            {
                return Create(name, RoutingStartType.Question, -1);
            }

            public virtual IRouting Create(string name, RoutingStartType startType, int startQuestionId)
            {
                return Create(name, startType, startQuestionId, -1);
            }

            /// <summary>
            /// Creates the routing at position (out of range: the last) among the routings of the
            /// same start; null, with the survey's error set, when another routing has the name.
            /// </summary>
            public virtual unsafe IRouting Create(string name, RoutingStartType startType, int startQuestionId, int position)
            {
                return Wrap(NativeModel.Of<QuestionnaireModel>(questionnaire).AddRouting(name, startType, startQuestionId, position));
            }

            /// <summary>
            /// The routing of that name that is not deleted, or null.
            /// </summary>
            public virtual unsafe IRouting this[string name]
            {
                get { return Wrap(NativeModel.Of<QuestionnaireModel>(questionnaire).Routing(name)); }
            }

            private unsafe IRouting Wrap(FiltreModel routing)
            {
                return routing == null ? null : new Routing(context, questionnaire, (CFiltre*)routing.Block);
            }
        }

        partial class ScenarioCollection
        {
            public virtual IScenario Create()
            {
                return Create("");
            }

            public virtual IScenario Create(string name)
            {
                return Create(name, "");
            }

            /// <summary>
            /// Null, with the survey's error set, when another scenario has the name.
            /// </summary>
            public virtual unsafe IScenario Create(string name, string description)
            {
                VersionModel scenario = NativeModel.Of<QuestionnaireModel>(questionnaire).AddScenario(name, description);
                return scenario == null ? null : new Scenario(context, questionnaire, (CVersion*)scenario.Block);
            }

            /// <summary>
            /// The scenario of that name that is not deleted, or null.
            /// </summary>
            public virtual unsafe IScenario this[string name]
            {
                get
                {
                    VersionModel scenario = NativeModel.Of<QuestionnaireModel>(questionnaire).Scenario(name);
                    return scenario == null ? null : new Scenario(context, questionnaire, (CVersion*)scenario.Block);
                }
            }
        }
    }
}
