/*
 * Declares a survey question as a persisted record placed in a tree. Each question knows its
 * parent, its position among siblings and its first and last children. It owns its responses,
 * linked responses and category references. IQuestionCollection creates questions by shortcut,
 * under a parent id, or at a position. IQuestionImportationSettings groups how a question's value
 * is imported.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace WelviTix
{
	/// <summary>
	/// Represents a question of a survey.
	/// </summary>
	public interface IQuestion : IRecordEntity
	{
		bool IsReachable();
		string Shortcut { get; set; }
		string MainCaption { get; set; }
		/// <summary>
		/// Per-language captions are passed as dictionaries keyed by an int, while MainCaption and
		/// AnalyseCaption expose a single string. The dictionary setters return an IMethodResult,
		/// so a rejected map can carry an IError.
		/// </summary>
		IDictionary<int, string> GetMainCaptions();
		IMethodResult SetMainCaptions(IDictionary<int, string> mainCaptions);
		IDictionary<int, string> GetAnalyseCaptions();
		IMethodResult SetAnalyseCaptions(IDictionary<int, string> analyseCaptions);
		string AnalyseCaption { get; set; }
		QuestionType Type { get; set; }
		QuestionDateTimeType DateTimeType { get; set; }
		QuestionAnonymisationType AnonymisationType { get; set; }
		/// <summary>
		/// The parent, position, sibling and child members are read-only here. ISurvey declares
		/// MoveQuestions, IndentQuestions and UnindentQuestions, which take question ids.
		/// </summary>
		int ParentId { get; }
		IQuestion Parent { get; }
		int Position { get; }
		IQuestion PrevSibling { get; }
		IQuestion NextSibling { get; }
		IQuestion FirstChild { get; }
		IQuestion LastChild { get; }
		bool AllowsNoResponses { get; set; }
		string NoResponseEntry { get; set; }
		int DecimalPrecision { get; set; }
		string Pattern { get; set; }
		/// <summary>
		/// MinValue and MaxValue are nullable, so a missing bound can be told apart from zero. The
		/// date-time bounds below are not nullable.
		/// </summary>
		double? MinValue { get; set; }
		double? MaxValue { get; set; }
		DateTime MinDateTimeValue { get; set; }
		DateTime MaxDateTimeValue { get; set; }
		int MinResponseCount { get; set; }
		int MaxResponseCount { get; set; }
		string MaxVisibleResponses { get; set; }
		QuestionLinkType LinkType { get; set; }
		bool AlwaysLinkExclusiveResponses { get; set; }
		int LinkedQuestionId { get; set; }
		bool IsLevelLinked { get; set; }
		QuestionRotationType RotationType { get; set; }
		int RotationSeed { get; set; }
		int MergingPageElementId { get; }
		bool IsFirstInPage { get; }
		bool IsLastInPage { get; }
		bool IsAtPageBorder { get; }
		QuestionVisibilityType Visibility { get; set; }
		bool IsVisibleInAnalyse { get; set; }
		bool IsLevelDeveloped { get; set; }
		bool IsScaled { get; set; }
		bool IsRanked { get; set; }
		bool IsProbability { get; set; }
		bool IsRecordable { get; set; }
		bool IsExcludedFromTranslation { get; set; }
		int QuestionIdToIncrement { get; set; }
		string IVRNumber { get; set; }
		string UserData { get; set; }
		IElement ContainerElement { get; }
		IElement PageElement { get; }
		IElement ControlElement { get; }
		IQuestionImportationSettings ImportationSettings { get; }
		/// <summary>
		/// Each response move, indent and unindent comes in two overloads. The second also returns,
		/// through an out parameter, an IModifiedEntities with the questions, elements, responses
		/// and routings involved. SaveMovedResponsesPositions is declared as a separate call.
		/// </summary>
		bool MoveResponses(IEnumerable<int> responseIds, int targetParentId, int targetPosition);
		bool MoveResponses(IEnumerable<int> responseIds, int targetParentId, int targetPosition, out IModifiedEntities modifiedEntities);
		bool IndentResponses(IEnumerable<int> responseIds);
		bool IndentResponses(IEnumerable<int> responseIds, out IModifiedEntities modifiedEntities);
		bool UnindentResponses(IEnumerable<int> responseIds);
		bool UnindentResponses(IEnumerable<int> responseIds, out IModifiedEntities modifiedEntities);
		bool SaveMovedResponsesPositions();
		/// <summary>
		/// Saves a batch of responses and reports through an IMethodResult instead of a bool.
		/// </summary>
		IMethodResult SaveResponses(IEnumerable<IResponse> responses);
		ICollection<int> GetScenarios();
		bool AddToScenario(int scenarioId);
		bool RemoveFromScenario(int scenarioId);
		ICategoryRefCollection Categories { get; }
		IResponseCollection Responses { get; }
		IEnumerable<ILinkedResponse> GetRecursiveLinkedResponses();
		IEnumerable<ILinkedResponse> GetRecursiveLinkedResponses(int VisibilitySourceQuestionId);
		ILinkedResponseCollection LinkedResponses { get; }
	}

	/// <summary>
	/// Represents a collection of questions.
	/// </summary>
	public interface IQuestionCollection : IRecordEntitiesOwner<IQuestion>, IEnumerable<IQuestion>, IEnumerable
	{
		int Count { get; }
		IQuestion this[string shortcut] { get; }
		IQuestion Create(string shortcut);
		IQuestion Create(int parentId, string shortcut);
		IQuestion Create(int parentId, int position);
		IQuestion Create(int parentId, int position, string shortcut);
		bool Remove(int id);
		bool Remove(string shortcut);
	}

	/// <summary>
	/// Represents the importation settings of a question.
	/// </summary>
	public interface IQuestionImportationSettings
	{
		QuestionImportationType Type { get; set; }
		string FieldName { get; set; }
		QuestionImportationClosedMatchingType ClosedMatchingType { get; set; }
		bool IsInvisibleWhenImported { get; set; }
		string DatabaseDSN { get; set; }
		string SqlQuery { get; set; }
		QuestionImportationPanelUpdateType PanelUpdateType { get; set; }
	}
}
