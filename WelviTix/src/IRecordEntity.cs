using System;
using System.Collections;
using System.Collections.Generic;

namespace WelviTix
{
	/// <summary>
	/// Represents a persisted entity.
	/// </summary>
	public interface IRecordEntity
	{
		/// <summary>
		/// The id that the int indexer of IRecordEntitiesOwner takes to look this entity up.
		/// </summary>
		int Id { get; }
		int CreatedBy { get; }
		DateTime CreatedAt { get; }
		int UpdatedBy { get; }
		DateTime UpdatedAt { get; }
		bool IsDeleted();
		int DeletedBy { get; }
		DateTime DeletedAt { get; }
		bool IsLoaded();
		/// <summary>
		/// Save, Reload, Delete and Restore return only a success flag; after a false result,
		/// LastError holds the cause.
		/// </summary>
		bool Save();
		bool Reload();
		bool Delete();
		bool Restore();
		/// <summary>
		/// Gets the last error.
		/// </summary>
		IError LastError { get; }
	}

	/// <summary>
	/// Represents an owner of persisted entities.
	/// </summary>
	/// <typeparam name="TEntityType">The type of the entities.</typeparam>
	public interface IRecordEntitiesOwner<TEntityType> : IEnumerable<TEntityType>, IEnumerable
	{
		/// <summary>
		/// Creates a new entity.
		/// </summary>
		TEntityType Create();
		/// <summary>
		/// Gets the entity with the specified id.
		/// </summary>
		TEntityType this[int id] { get; }
	}
}
