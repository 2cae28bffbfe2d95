/*
 * Declares the survey model. ISurveyInformation holds a survey's identity and defaults. ISurvey
 * adds the full structure (languages, scenarios, questions, routings, elements, page templates and
 * revisions) with operations to restructure, save, check, import, export and run interviews.
 * IMergeableSurvey exposes dynamic settings; ISurveyTemplate generates surveys from them, and
 * IQuestionsTemplate is inserted into another survey.
 */
using System;
using System.Collections.Generic;

namespace WelviTix
{
	/// <summary>
	/// Represents the general information of a survey.
	/// </summary>
	public interface ISurveyInformation : IRecordEntity
	{
		int PortalId { get; set; }
		string Name { get; }
		bool SetName(string name);
		string Description { get; set; }
		/// <summary>
		/// These defaults have no setter here. ISurvey changes them through SetDefaultLanguage and
		/// SetDefaultPageTemplate, which return an IMethodResult.
		/// </summary>
		int DefaultLanguageId { get; }
		int DefaultPageTemplateId { get; }
	}

	/// <summary>
	/// Represents a survey.
	/// </summary>
	public interface ISurvey : ISurveyInformation, IRecordEntity
	{
		ISurveyTemplate TransformIntoSurveyTemplate();
		ISurveyTemplate CopyAsSurveyTemplate();
		IQuestionsTemplate TransformIntoQuestionsTemplate();
		IQuestionsTemplate CopyAsQuestionsTemplate();
		string Version { get; }
		void Upgrade();
		IMethodResult SetDefaultPageTemplate(int id);
		void SetFinalPage(SurveyFinalPageType pageType, string text);
		string GetFinalPage(SurveyFinalPageType pageType);
		IMethodResult SetDefaultLanguage(int languageId);
		/// <summary>
		/// Structure changes take the ids of the items concerned, plus a target parent id and
		/// position where they move something. They return an IStructureModificationResult whose
		/// ModifiedEntities lists the affected questions, elements, responses and routings.
		/// </summary>
		IStructureModificationResult InsertFromQuestionsTemplate(IQuestionsTemplate template, IEnumerable<IDynamicSetting> settings, int targetParentId, int targetPosition);
		IStructureModificationResult MoveQuestions(IEnumerable<int> questionIds, int targetParentId, int targetPosition);
		IStructureModificationResult IndentQuestions(IEnumerable<int> questionIds);
		IStructureModificationResult UnindentQuestions(IEnumerable<int> questionIds);
		IStructureModificationResult MergeQuestionPages(int firstQuestionId, int lastQuestionId);
		IStructureModificationResult SplitQuestionPages(int firstQuestionId, int lastQuestionId);
		IStructureModificationResult MoveElement(int elementId, int targetParentId, int targetPosition);
		IStructureModificationResult MoveRoutings(IEnumerable<int> routingIds, RoutingStartType routingStartType, int startQuestionId, int targetPosition);
		/// <summary>
		/// Saving works on everything at once or on batches of routings, questions or question
		/// positions. The batch forms report through IMethodResult, while SaveAll returns a bool.
		/// </summary>
		bool SaveAll();
		IMethodResult SaveRoutings(IEnumerable<IRouting> routings);
		IMethodResult SaveMovedQuestionsPositions();
		IMethodResult SaveQuestions(IEnumerable<IQuestion> questions);
		IMethodResult SaveQuestionPositions(IEnumerable<IQuestion> questions);
		/// <summary>
		/// Exchange format and XML each have a file-path form and an in-memory form. The byte array
		/// and string are passed by ref to receive the output.
		/// </summary>
		bool SaveToExchangeFormat(string path);
		bool SaveToExchangeFormat(string path, string resourcePath);
		bool SaveToExchangeFormat(ref byte[] data);
		bool ReadFromExchangeFormat(string path);
		bool ReadFromExchangeFormat(string path, string resourcePath);
		bool ReadFromExchangeFormat(byte[] data);
		bool SaveToXMLFile(string path);
		bool SaveToXML(ref string data);
		bool LoadFromXMLFile(string path);
		bool LoadFromXML(string data);
		/// <summary>
		/// Each check returns its integrity errors through an out collection. Every error carries a
		/// type, severity, object id and name, parent id and name, and a script error type.
		/// </summary>
		bool CheckQuestionsStructure(out ICollection<ISurveyIntegrityError> errors);
		bool CheckRoutings(out ICollection<ISurveyIntegrityError> errors);
		bool CheckElementsStructure(out ICollection<ISurveyIntegrityError> errors);
		bool CheckAll(out ICollection<ISurveyIntegrityError> errors);
		bool RunScript(string script);
		bool ExtractResources();
		bool CheckResourceFileLocationAlreadyExist(string resourceFileLocation);
		void ApplyTheme(ITheme theme);
		void ResetResourcePath();
		bool TestCode();
		IInterview CreateInterview();
		IInterview CreateInterview(int seed);
		IInterview LoadInterview(int seed);
		ILanguageCollection Languages { get; }
		IScenarioCollection Scenarios { get; }
		ICategoryCollection Categories { get; }
		IResourceCollection Resources { get; }
		IQuestionCollection Questions { get; }
		IResponse FindResponse(int responseId);
		IEnumerable<IResponse> FindResponses(ICollection<int> responsesIds);
		IRoutingCollection Routings { get; }
		IElementCollection Elements { get; }
		IControlCollection Controls { get; }
		IPageTemplateCollection PageTemplates { get; }
		IDefaultControlCollection DefaultControls { get; }
		IExtensionPropertyCollection DefaultPageTemplateProperties { get; }
		IThemePropertyCollection ThemeProperties { get; }
		IRevisionCollection Revisions { get; }
		IDictionary<SurveyMessage, string> GetMessages();
		IMethodResult CompileScript(RoutingConditionType routingConditionType, string script);
		IMethodResult CompileScript(RoutingActionType routingActionType, string script);
		string CreateConditionFromScript(string script);
		string CreateScriptFromCondition(string condition);
		/// <summary>
		/// These return an ISurveyResult, whose Survey holds the new survey and whose Error
		/// explains a failure.
		/// </summary>
		ISurveyResult CreateSubSurveyForScreen(IElement page);
		ISurveyResult CreateSurveyForTesting();
		ISurveyResult DuplicateSurvey();
		IList<Caption> GetCaptions();
		void SetCaptions(IList<Caption> captions);
		IList<Caption> FindCaptionsWithMissingTranslation(int langId);
		/// <summary>
		/// One overload fills only the given captions; the other takes just the source and target
		/// language ids.
		/// </summary>
		void FillEmptyTranslations(int srcLangId, int tgtLangId, IList<Caption> captionsToFill);
		void FillEmptyTranslations(int srcLangId, int tgtLangId);
	}

	/// <summary>
	/// Represents a survey which can be merged using dynamic settings.
	/// </summary>
	public interface IMergeableSurvey : ISurvey, ISurveyInformation, IRecordEntity
	{
		/// <summary>
		/// DynamicSettings has the same IDynamicSetting sequence type that GenerateSurveyDynamicaly
		/// and InsertFromQuestionsTemplate accept.
		/// </summary>
		IEnumerable<IDynamicSetting> DynamicSettings { get; }
	}

	/// <summary>
	/// Represents a survey template.
	/// </summary>
	public interface ISurveyTemplate : IMergeableSurvey, ISurvey, ISurveyInformation, IRecordEntity
	{
		ISurvey GenerateSurvey();
		ISurvey GenerateSurveyDynamicaly(IEnumerable<IDynamicSetting> settings);
	}

	/// <summary>
	/// Represents a questions template, inserted into a survey with InsertFromQuestionsTemplate.
	/// </summary>
	public interface IQuestionsTemplate : IMergeableSurvey, ISurvey, ISurveyInformation, IRecordEntity
	{
	}

	/// <summary>
	/// Represents an integrity error found in a survey.
	/// </summary>
	public interface ISurveyIntegrityError
	{
		SurveyIntegrityErrorType Type { get; set; }
		SurveyIntegrityErrorSeverity Severity { get; set; }
		int ObjectId { get; set; }
		string ObjectName { get; set; }
		int ObjectParentId { get; set; }
		string ObjectParentName { get; set; }
		ScriptErrorType ScriptError { get; set; }
	}
}
