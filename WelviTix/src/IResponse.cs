/*
 * Declares a question's response as a persisted record in a tree under its question, with parent,
 * position, sibling and child links, an entry code, flags and per-language captions.
 * IResponseCollection creates responses by entry code, under a parent or at a position, and
 * removes them by id.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace WelviTix
{
	/// <summary>
	/// Represents a response of a question.
	/// </summary>
	public interface IResponse : IRecordEntity
	{
		int QuestionId { get; }
		int ParentId { get; }
		int Position { get; }
		IResponse PrevSibling { get; }
		IResponse NextSibling { get; }
		IResponse FirstChild { get; }
		IResponse LastChild { get; }
		ResponseType Type { get; set; }
		ResponseBaseType BaseType { get; set; }
		ResponseRotationBehaviour RotationBehaviour { get; set; }
		string EntryCode { get; set; }
		/// <summary>
		/// Factor is nullable, so an unset factor differs from a factor of zero.
		/// </summary>
		double? Factor { get; set; }
		bool IsExclusive { get; set; }
		bool IsSelectable { get; set; }
		bool IsExcludedFromTranslation { get; set; }
		int ResourceId { get; set; }
		bool IsSemiOpen { get; set; }
		int SemiOpenQuestionId { get; set; }
		string UserData { get; set; }
		string GetMainCaption();
		void SetMainCaption(string caption);
		IDictionary<int, string> GetMainCaptions();
		/// <summary>
		/// SetMainCaptions returns an IMethodResult that can carry an error, while the
		/// single-caption SetMainCaption returns nothing.
		/// </summary>
		IMethodResult SetMainCaptions(IDictionary<int, string> mainCaptions);
		ICollection<int> GetScenarios();
		bool AddToScenario(int scenarioId);
		bool RemoveFromScenario(int scenarioId);
	}

	/// <summary>
	/// Represents a collection of responses.
	/// </summary>
	public interface IResponseCollection : IRecordEntitiesOwner<IResponse>, IEnumerable<IResponse>, IEnumerable
	{
		int Count { get; }
		IResponse Create(string entryCode);
		IResponse Create(int parentId, string entryCode);
		IResponse Create(int parentId, int position);
		IResponse Create(int parentId, int position, string entryCode);
		bool Remove(int id);
	}
}
