using System;
using System.Collections;
using System.Collections.Generic;

namespace WelviTix
{
	/// <summary>
	/// Represents a revision of a survey.
	/// </summary>
	public interface IRevision : IRecordEntity
	{
		string Description { get; set; }
		string DesignVersion { get; set; }
		string Author { get; set; }
		/// <summary>
		/// Questions, Responses and Routings are held as strings, not as entity collections.
		/// </summary>
		string Questions { get; set; }
		string Responses { get; set; }
		string Routings { get; set; }
		IMethodResult Update(DateTime lastRevisionTimeStamp);
	}

	/// <summary>
	/// Represents a collection of revisions.
	/// </summary>
	public interface IRevisionCollection : IRecordEntitiesOwner<IRevision>, IEnumerable<IRevision>, IEnumerable
	{
		int Count { get; }
		bool Remove(int id);
	}
}
