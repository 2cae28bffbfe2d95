using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class Survey
    {
        DateTime IRecordEntity.CreatedAt
        {
            get { throw new NotImplementedException("issue 5"); }
        }

        bool IRecordEntity.Delete()
        {
            throw new NotImplementedException("issue 5");
        }

        DateTime IRecordEntity.DeletedAt
        {
            get { throw new NotImplementedException("issue 5"); }
        }

        bool IRecordEntity.Restore()
        {
            throw new NotImplementedException("issue 5");
        }

        bool IRecordEntity.Save()
        {
            throw new NotImplementedException("issue 5");
        }

        DateTime IRecordEntity.UpdatedAt
        {
            get { throw new NotImplementedException("issue 5"); }
        }

        void ISurvey.ApplyTheme(ITheme theme)
        {
            throw new NotImplementedException("issue 7");
        }

        bool ISurvey.CheckAll(out ICollection<ISurveyIntegrityError> errors)
        {
            throw new NotImplementedException("issue 9");
        }

        bool ISurvey.CheckElementsStructure(out ICollection<ISurveyIntegrityError> errors)
        {
            throw new NotImplementedException("issue 5");
        }

        bool ISurvey.CheckQuestionsStructure(out ICollection<ISurveyIntegrityError> errors)
        {
            throw new NotImplementedException("issue 5");
        }

        bool ISurvey.CheckResourceFileLocationAlreadyExist(string resourceFileLocation)
        {
            throw new NotImplementedException("issue 7");
        }

        bool ISurvey.CheckRoutings(out ICollection<ISurveyIntegrityError> errors)
        {
            throw new NotImplementedException("issue 9");
        }

        IMethodResult ISurvey.CompileScript(RoutingActionType routingActionType, string script)
        {
            throw new NotImplementedException("issue 10");
        }

        IMethodResult ISurvey.CompileScript(RoutingConditionType routingConditionType, string script)
        {
            throw new NotImplementedException("issue 10");
        }

        IQuestionsTemplate ISurvey.CopyAsQuestionsTemplate()
        {
            throw new NotImplementedException("issue 12");
        }

        ISurveyTemplate ISurvey.CopyAsSurveyTemplate()
        {
            throw new NotImplementedException("issue 12");
        }

        string ISurvey.CreateConditionFromScript(string script)
        {
            throw new NotImplementedException("issue 10");
        }

        IInterview ISurvey.CreateInterview(int seed)
        {
            throw new NotImplementedException("issue 11");
        }

        string ISurvey.CreateScriptFromCondition(string condition)
        {
            throw new NotImplementedException("issue 10");
        }

        ISurveyResult ISurvey.CreateSubSurveyForScreen(IElement page)
        {
            throw new NotImplementedException("issue 12");
        }

        ISurveyResult ISurvey.CreateSurveyForTesting()
        {
            throw new NotImplementedException("issue 12");
        }

        IDefaultControlCollection ISurvey.DefaultControls
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        IExtensionPropertyCollection ISurvey.DefaultPageTemplateProperties
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        ISurveyResult ISurvey.DuplicateSurvey()
        {
            throw new NotImplementedException("issue 12");
        }

        bool ISurvey.ExtractResources()
        {
            throw new NotImplementedException("issue 7");
        }

        void ISurvey.FillEmptyTranslations(int srcLangId, int tgtLangId)
        {
            throw new NotImplementedException("issue 8");
        }

        void ISurvey.FillEmptyTranslations(int srcLangId, int tgtLangId, IList<Caption> captionsToFill)
        {
            throw new NotImplementedException("issue 8");
        }

        IList<Caption> ISurvey.FindCaptionsWithMissingTranslation(int langId)
        {
            throw new NotImplementedException("issue 8");
        }

        IList<Caption> ISurvey.GetCaptions()
        {
            throw new NotImplementedException("issue 8");
        }

        string ISurvey.GetFinalPage(SurveyFinalPageType pageType)
        {
            throw new NotImplementedException("issue 5");
        }

        IDictionary<SurveyMessage, string> ISurvey.GetMessages()
        {
            throw new NotImplementedException("issue 5");
        }

        IStructureModificationResult ISurvey.IndentQuestions(IEnumerable<int> questionIds)
        {
            throw new NotImplementedException("issue 9");
        }

        IStructureModificationResult ISurvey.InsertFromQuestionsTemplate(IQuestionsTemplate template, IEnumerable<IDynamicSetting> settings, int targetParentId, int targetPosition)
        {
            throw new NotImplementedException("issue 12");
        }

        bool ISurvey.LoadFromXML(string data)
        {
            throw new NotImplementedException("issue 5");
        }

        IInterview ISurvey.LoadInterview(int seed)
        {
            throw new NotImplementedException("issue 11");
        }

        IStructureModificationResult ISurvey.MergeQuestionPages(int firstQuestionId, int lastQuestionId)
        {
            throw new NotImplementedException("issue 9");
        }

        IStructureModificationResult ISurvey.MoveElement(int elementId, int targetParentId, int targetPosition)
        {
            throw new NotImplementedException("issue 9");
        }

        IStructureModificationResult ISurvey.MoveQuestions(IEnumerable<int> questionIds, int targetParentId, int targetPosition)
        {
            throw new NotImplementedException("issue 9");
        }

        IStructureModificationResult ISurvey.MoveRoutings(IEnumerable<int> routingIds, RoutingStartType routingStartType, int startQuestionId, int targetPosition)
        {
            throw new NotImplementedException("issue 9");
        }

        bool ISurvey.ReadFromExchangeFormat(byte[] data)
        {
            throw new NotImplementedException("issue 5");
        }

        bool ISurvey.ReadFromExchangeFormat(string path)
        {
            throw new NotImplementedException("issue 5");
        }

        bool ISurvey.ReadFromExchangeFormat(string path, string resourcePath)
        {
            throw new NotImplementedException("issue 5");
        }

        void ISurvey.ResetResourcePath()
        {
            throw new NotImplementedException("issue 7");
        }

        IRevisionCollection ISurvey.Revisions
        {
            get { throw new NotImplementedException("issue 12"); }
        }

        bool ISurvey.RunScript(string script)
        {
            throw new NotImplementedException("issue 10");
        }

        IMethodResult ISurvey.SaveMovedQuestionsPositions()
        {
            throw new NotImplementedException("issue 9");
        }

        IMethodResult ISurvey.SaveQuestionPositions(IEnumerable<IQuestion> questions)
        {
            throw new NotImplementedException("issue 9");
        }

        IMethodResult ISurvey.SaveQuestions(IEnumerable<IQuestion> questions)
        {
            throw new NotImplementedException("issue 8");
        }

        IMethodResult ISurvey.SaveRoutings(IEnumerable<IRouting> routings)
        {
            throw new NotImplementedException("issue 10");
        }

        bool ISurvey.SaveToExchangeFormat(ref byte[] data)
        {
            throw new NotImplementedException("issue 5");
        }

        bool ISurvey.SaveToExchangeFormat(string path)
        {
            throw new NotImplementedException("issue 5");
        }

        bool ISurvey.SaveToExchangeFormat(string path, string resourcePath)
        {
            throw new NotImplementedException("issue 5");
        }

        bool ISurvey.SaveToXML(ref string data)
        {
            throw new NotImplementedException("issue 5");
        }

        void ISurvey.SetCaptions(IList<Caption> captions)
        {
            throw new NotImplementedException("issue 8");
        }

        IMethodResult ISurvey.SetDefaultLanguage(int languageId)
        {
            throw new NotImplementedException("issue 5");
        }

        IMethodResult ISurvey.SetDefaultPageTemplate(int id)
        {
            throw new NotImplementedException("issue 12");
        }

        void ISurvey.SetFinalPage(SurveyFinalPageType pageType, string text)
        {
            throw new NotImplementedException("issue 5");
        }

        IStructureModificationResult ISurvey.SplitQuestionPages(int firstQuestionId, int lastQuestionId)
        {
            throw new NotImplementedException("issue 9");
        }

        bool ISurvey.TestCode()
        {
            throw new NotImplementedException("issue 10");
        }

        IThemePropertyCollection ISurvey.ThemeProperties
        {
            get { throw new NotImplementedException("issue 7"); }
        }

        IQuestionsTemplate ISurvey.TransformIntoQuestionsTemplate()
        {
            throw new NotImplementedException("issue 12");
        }

        ISurveyTemplate ISurvey.TransformIntoSurveyTemplate()
        {
            throw new NotImplementedException("issue 12");
        }

        IStructureModificationResult ISurvey.UnindentQuestions(IEnumerable<int> questionIds)
        {
            throw new NotImplementedException("issue 9");
        }

        void ISurvey.Upgrade()
        {
            throw new NotImplementedException("issue 5");
        }

        string ISurvey.Version
        {
            get { throw new NotImplementedException("issue 5"); }
        }

        int ISurveyInformation.DefaultPageTemplateId
        {
            get { throw new NotImplementedException("issue 12"); }
        }

        string ISurveyInformation.Description
        {
            get { throw new NotImplementedException("issue 5"); }
            set { throw new NotImplementedException("issue 5"); }
        }

        string ISurveyInformation.Name
        {
            get { throw new NotImplementedException("issue 5"); }
        }

        bool ISurveyInformation.SetName(string name)
        {
            throw new NotImplementedException("issue 5");
        }

        ICategoryCollection ISurvey.Categories
        {
            get { throw new NotImplementedException("issue 8"); }
        }

        partial class CategoryCollection
        {
            ICategory ICategoryCollection2.Create(string name)
            {
                throw new NotImplementedException("issue 8");
            }

            ICategory ICategoryCollection2.this[string name]
            {
                get { throw new NotImplementedException("issue 8"); }
            }
        }

        partial class ControlCollection
        {
            IControl IControlCollection.Create(string name)
            {
                throw new NotImplementedException("issue 7");
            }

            IControl IControlCollection.this[string name]
            {
                get { throw new NotImplementedException("issue 7"); }
            }
        }

        partial class ElementCollection
        {
            IElement IElementCollection.Create(int position)
            {
                throw new NotImplementedException("issue 9");
            }

            IElement IRecordEntitiesOwner<IElement>.Create()
            {
                throw new NotImplementedException("issue 9");
            }
        }

        partial class LanguageCollection
        {
            void ILanguageCollection.Remove(int id)
            {
                throw new NotImplementedException("issue 5");
            }
        }

        partial class MediaCollection
        {
            IMedia IRecordEntitiesOwner<IMedia>.Create()
            {
                throw new NotImplementedException("issue 7");
            }
        }

        partial class PageTemplateCollection
        {
            IPageTemplate IPageTemplateCollection.Create(string name)
            {
                throw new NotImplementedException("issue 7");
            }

            IPageTemplate IPageTemplateCollection.this[int id]
            {
                get { throw new NotImplementedException("issue 7"); }
            }

            IPageTemplate IPageTemplateCollection.this[string name]
            {
                get { throw new NotImplementedException("issue 7"); }
            }
        }

        partial class QuestionCollection
        {
            IQuestion IQuestionCollection.Create(int parentId, int position, string shortcut)
            {
                throw new NotImplementedException("issue 8");
            }

            IQuestion IQuestionCollection.Create(string shortcut)
            {
                throw new NotImplementedException("issue 8");
            }

            IQuestion IQuestionCollection.this[string shortcut]
            {
                get { throw new NotImplementedException("issue 8"); }
            }

            IQuestion IRecordEntitiesOwner<IQuestion>.this[int id]
            {
                get { throw new NotImplementedException("issue 8"); }
            }
        }

        partial class ResourceCollection
        {
            IResource IResourceCollection.Create(string name)
            {
                throw new NotImplementedException("issue 7");
            }

            IResource IResourceCollection.this[string name]
            {
                get { throw new NotImplementedException("issue 7"); }
            }
        }

        partial class RoutingCollection
        {
            IRouting IRoutingCollection.Create(string name)
            {
                throw new NotImplementedException("issue 10");
            }

            IRouting IRoutingCollection.Create(string name, RoutingStartType startType, int startQuestionId)
            {
                throw new NotImplementedException("issue 10");
            }

            IRouting IRoutingCollection.Create(string name, RoutingStartType startType, int startQuestionId, int position)
            {
                throw new NotImplementedException("issue 10");
            }

            IRouting IRoutingCollection.this[string name]
            {
                get { throw new NotImplementedException("issue 10"); }
            }
        }

        partial class ScenarioCollection
        {
            IScenario IScenarioCollection.Create()
            {
                throw new NotImplementedException("issue 8");
            }

            IScenario IScenarioCollection.Create(string name)
            {
                throw new NotImplementedException("issue 8");
            }

            IScenario IScenarioCollection.Create(string name, string description)
            {
                throw new NotImplementedException("issue 8");
            }

            IScenario IScenarioCollection.this[string name]
            {
                get { throw new NotImplementedException("issue 8"); }
            }
        }
    }
}
