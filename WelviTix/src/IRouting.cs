/*
 * Declares survey routings as persisted records. Each routing starts at a question id with a start
 * type and position, tests a condition, and runs an action set up by named parameters, targets and
 * captions. Routings can be compiled. IRoutingCollection creates routings by name, optionally with
 * a start point and position, and looks up or removes them by name or id.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace WelviTix
{
	/// <summary>
	/// Represents a routing of a survey.
	/// </summary>
	public interface IRouting : IRecordEntity
	{
		/// <summary>
		/// Name and Condition have no setter. They change only through SetName and SetCondition,
		/// whose IMethodResult can carry an error when the value is refused.
		/// </summary>
		string Name { get; }
		IMethodResult SetName(string name);
		int StartQuestionId { get; }
		RoutingStartType StartType { get; }
		int Position { get; }
		RoutingConditionType ConditionType { get; set; }
		string Condition { get; }
		IMethodResult SetCondition(string condition);
		RoutingActionType ActionType { get; set; }
		bool IsRunIfNotAsked { get; set; }
		bool IsBefore { get; set; }
		bool IsDuring { get; set; }
		bool IsAfter { get; set; }
		bool IsEdits { get; set; }
		bool IsOnError { get; set; }
		ICollection<int> GetScenarios();
		bool AddToScenario(int scenarioId);
		bool RemoveFromScenario(int scenarioId);
		IDictionary<string, IRoutingActionParameter> ActionParameters { get; }
		IRoutingTargetCollection Targets { get; }
		IDictionary<RoutingCaptionType, IRoutingCaption> Captions { get; }
		/// <summary>
		/// Messages and mail field translations are per-language maps keyed by an int. The getters
		/// wrap the map in an IMethodResultWithData, so a read still reports Success and Error.
		/// </summary>
		IMethodResultWithData<IDictionary<int, string>> GetMessages();
		IMethodResult SetMessages(IDictionary<int, string> messages);
		IMethodResultWithData<IDictionary<int, string>> GetMailFieldTranslations(RoutingCaptionType fieldType);
		IMethodResult SetMailFieldTranslations(IDictionary<int, string> mapLangIdToFieldTranslation, RoutingCaptionType fieldType);
		/// <summary>
		/// Compile returns only a bool, whereas CompileEx returns an IMethodResult that can carry
		/// the error.
		/// </summary>
		bool Compile();
		IMethodResult CompileEx();
	}

	/// <summary>
	/// Represents a parameter of a routing action.
	/// </summary>
	public interface IRoutingActionParameter
	{
		string Name { get; }
		string Value { get; set; }
	}

	/// <summary>
	/// Represents a caption of a routing.
	/// </summary>
	public interface IRoutingCaption
	{
		RoutingCaptionType Type { get; }
		string Value { get; set; }
	}

	/// <summary>
	/// Represents a collection of routings.
	/// </summary>
	public interface IRoutingCollection : IRecordEntitiesOwner<IRouting>, IEnumerable<IRouting>, IEnumerable
	{
		int Count { get; }
		IRouting this[string name] { get; }
		IRouting Create(string name);
		IRouting Create(string name, RoutingStartType startType, int startQuestionId);
		IRouting Create(string name, RoutingStartType startType, int startQuestionId, int position);
		bool Remove(int id);
		bool Remove(string name);
	}

	/// <summary>
	/// Represents a target of a routing.
	/// </summary>
	public interface IRoutingTarget
	{
		RoutingTargetType Type { get; }
		int Id { get; }
	}

	/// <summary>
	/// Represents a collection of routing targets.
	/// </summary>
	public interface IRoutingTargetCollection : IEnumerable<IRoutingTarget>, IEnumerable
	{
		int Count { get; }
		/// <summary>
		/// A target is identified by its type and id together, so Remove needs both values.
		/// </summary>
		IRoutingTarget Create(RoutingTargetType type, int targetId);
		bool Remove(RoutingTargetType type, int targetId);
		bool RemoveAll();
	}
}
