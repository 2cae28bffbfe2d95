using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class Survey
    {
        private void ReloadResourceUrl()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual DateTime CreatedAt
        {
            get { throw new NotImplementedException("issue 5"); }
        }

        public virtual bool Delete()
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual DateTime DeletedAt
        {
            get { throw new NotImplementedException("issue 5"); }
        }

        public virtual bool Restore()
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual bool Save()
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual DateTime UpdatedAt
        {
            get { throw new NotImplementedException("issue 5"); }
        }

        public virtual void ApplyTheme(ITheme theme)
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool CheckAll(out ICollection<ISurveyIntegrityError> errors)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual bool CheckElementsStructure(out ICollection<ISurveyIntegrityError> errors)
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual bool CheckQuestionsStructure(out ICollection<ISurveyIntegrityError> errors)
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual bool CheckResourceFileLocationAlreadyExist(string resourceFileLocation)
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual bool CheckRoutings(out ICollection<ISurveyIntegrityError> errors)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual IMethodResult CompileScript(RoutingActionType routingActionType, string script)
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual IMethodResult CompileScript(RoutingConditionType routingConditionType, string script)
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual IQuestionsTemplate CopyAsQuestionsTemplate()
        {
            throw new NotImplementedException("issue 12");
        }

        public virtual ISurveyTemplate CopyAsSurveyTemplate()
        {
            throw new NotImplementedException("issue 12");
        }

        public virtual string CreateConditionFromScript(string script)
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual IInterview CreateInterview(int seed)
        {
            throw new NotImplementedException("issue 11");
        }

        public virtual string CreateScriptFromCondition(string condition)
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual ISurveyResult CreateSubSurveyForScreen(IElement page)
        {
            throw new NotImplementedException("issue 12");
        }

        public virtual ISurveyResult CreateSurveyForTesting()
        {
            throw new NotImplementedException("issue 12");
        }

        public virtual IDefaultControlCollection DefaultControls
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual IExtensionPropertyCollection DefaultPageTemplateProperties
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual ISurveyResult DuplicateSurvey()
        {
            throw new NotImplementedException("issue 12");
        }

        public virtual bool ExtractResources()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual void FillEmptyTranslations(int srcLangId, int tgtLangId)
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual void FillEmptyTranslations(int srcLangId, int tgtLangId, IList<Caption> captionsToFill)
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual IList<Caption> FindCaptionsWithMissingTranslation(int langId)
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual IList<Caption> GetCaptions()
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual string GetFinalPage(SurveyFinalPageType pageType)
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual IDictionary<SurveyMessage, string> GetMessages()
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual IStructureModificationResult IndentQuestions(IEnumerable<int> questionIds)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual IStructureModificationResult InsertFromQuestionsTemplate(IQuestionsTemplate template, IEnumerable<IDynamicSetting> settings, int targetParentId, int targetPosition)
        {
            throw new NotImplementedException("issue 12");
        }

        public virtual bool LoadFromXML(string data)
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual IInterview LoadInterview(int seed)
        {
            throw new NotImplementedException("issue 11");
        }

        public virtual IStructureModificationResult MergeQuestionPages(int firstQuestionId, int lastQuestionId)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual IStructureModificationResult MoveElement(int elementId, int targetParentId, int targetPosition)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual IStructureModificationResult MoveQuestions(IEnumerable<int> questionIds, int targetParentId, int targetPosition)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual IStructureModificationResult MoveRoutings(IEnumerable<int> routingIds, RoutingStartType routingStartType, int startQuestionId, int targetPosition)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual bool ReadFromExchangeFormat(byte[] data)
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual bool ReadFromExchangeFormat(string path)
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual bool ReadFromExchangeFormat(string path, string resourcePath)
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual void ResetResourcePath()
        {
            throw new NotImplementedException("issue 7");
        }

        public virtual IRevisionCollection Revisions
        {
            get { throw new NotImplementedException("issue 12"); }
        }

        public virtual bool RunScript(string script)
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual IMethodResult SaveMovedQuestionsPositions()
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual IMethodResult SaveQuestionPositions(IEnumerable<IQuestion> questions)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual IMethodResult SaveQuestions(IEnumerable<IQuestion> questions)
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual IMethodResult SaveRoutings(IEnumerable<IRouting> routings)
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual bool SaveToExchangeFormat(ref byte[] data)
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual bool SaveToExchangeFormat(string path)
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual bool SaveToExchangeFormat(string path, string resourcePath)
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual bool SaveToXML(ref string data)
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual void SetCaptions(IList<Caption> captions)
        {
            throw new NotImplementedException("issue 8");
        }

        public virtual IMethodResult SetDefaultLanguage(int languageId)
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual IMethodResult SetDefaultPageTemplate(int id)
        {
            throw new NotImplementedException("issue 12");
        }

        public virtual void SetFinalPage(SurveyFinalPageType pageType, string text)
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual IStructureModificationResult SplitQuestionPages(int firstQuestionId, int lastQuestionId)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual bool TestCode()
        {
            throw new NotImplementedException("issue 10");
        }

        public virtual IThemePropertyCollection ThemeProperties
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        public virtual IQuestionsTemplate TransformIntoQuestionsTemplate()
        {
            throw new NotImplementedException("issue 12");
        }

        public virtual ISurveyTemplate TransformIntoSurveyTemplate()
        {
            throw new NotImplementedException("issue 12");
        }

        public virtual IStructureModificationResult UnindentQuestions(IEnumerable<int> questionIds)
        {
            throw new NotImplementedException("issue 9");
        }

        public virtual void Upgrade()
        {
            throw new NotImplementedException("issue 5");
        }

        public virtual string Version
        {
            get { throw new NotImplementedException("issue 5"); }
        }

        public virtual int DefaultPageTemplateId
        {
            get { throw new NotImplementedException("issue 12"); }
        }

        public virtual string Description
        {
            get { throw new NotImplementedException("issue 5"); }
            set { throw new NotImplementedException("issue 5"); }
        }

        public virtual string Name
        {
            get { throw new NotImplementedException("issue 5"); }
        }

        public virtual bool SetName(string name)
        {
            throw new NotImplementedException("issue 5");
        }

        ICategoryCollection ISurvey.Categories
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        partial class CategoryCollection
        {
            public virtual ICategory Create(string name)
            {
                throw new NotImplementedException("issue 8");
            }

            public virtual ICategory this[string name]
            {
                get { throw new NotImplementedException("issue 8"); }
            }
        }

        partial class ControlCollection
        {
            public virtual IControl Create(string name)
            {
                throw new NotImplementedException("issue 7");
            }

            public virtual IControl this[string name]
            {
                get { throw new NotImplementedException("issue 7"); }
            }
        }

        partial class ElementCollection
        {
            public virtual IElement Create(int position)
            {
                throw new NotImplementedException("issue 9");
            }

            public virtual IElement Create()
            {
                throw new NotImplementedException("issue 9");
            }
        }

        partial class LanguageCollection
        {
            public virtual void Remove(int id)
            {
                throw new NotImplementedException("issue 5");
            }
        }

        partial class MediaCollection
        {
            public virtual IMedia Create()
            {
                throw new NotImplementedException("issue 7");
            }
        }

        partial class PageTemplateCollection
        {
            public virtual IPageTemplate Create(string name)
            {
                throw new NotImplementedException("issue 7");
            }

            public virtual IPageTemplate this[int id]
            {
                get { throw new NotImplementedException("issue 7"); }
            }

            public virtual IPageTemplate this[string name]
            {
                get { throw new NotImplementedException("issue 7"); }
            }
        }

        partial class QuestionCollection
        {
            public virtual IQuestion Create(int parentId, int position, string shortcut)
            {
                throw new NotImplementedException("issue 8");
            }

            public virtual IQuestion Create(string shortcut)
            {
                throw new NotImplementedException("issue 8");
            }

            public virtual IQuestion this[string shortcut]
            {
                get { throw new NotImplementedException("issue 8"); }
            }

            public virtual IQuestion this[int id]
            {
                get { throw new NotImplementedException("issue 8"); }
            }
        }

        partial class ResourceCollection
        {
            public virtual IResource Create(string name)
            {
                throw new NotImplementedException("issue 7");
            }

            public virtual IResource this[string name]
            {
                get { throw new NotImplementedException("issue 7"); }
            }
        }

        partial class RoutingCollection
        {
            public virtual IRouting Create(string name)
            {
                throw new NotImplementedException("issue 10");
            }

            public virtual IRouting Create(string name, RoutingStartType startType, int startQuestionId)
            {
                throw new NotImplementedException("issue 10");
            }

            public virtual IRouting Create(string name, RoutingStartType startType, int startQuestionId, int position)
            {
                throw new NotImplementedException("issue 10");
            }

            public virtual IRouting this[string name]
            {
                get { throw new NotImplementedException("issue 10"); }
            }
        }

        partial class ScenarioCollection
        {
            public virtual IScenario Create()
            {
                throw new NotImplementedException("issue 8");
            }

            public virtual IScenario Create(string name)
            {
                throw new NotImplementedException("issue 8");
            }

            public virtual IScenario Create(string name, string description)
            {
                throw new NotImplementedException("issue 8");
            }

            public virtual IScenario this[string name]
            {
                get { throw new NotImplementedException("issue 8"); }
            }
        }
    }
}
