using System;
using System.Collections;
using System.Collections.Generic;

namespace WelviTix
{
	/// <summary>
	/// Represents a scenario of a survey.
	/// </summary>
	public interface IScenario : IRecordEntity
	{
		string Name { get; }
		/// <summary>
		/// Name has no setter here; SetName reports a rejected name through the returned
		/// IMethodResult.
		/// </summary>
		IMethodResult SetName(string name);
		string Description { get; set; }
		/// <summary>
		/// An entity is referenced by its type and id together; the same id under different types
		/// refers to different entities.
		/// </summary>
		bool AddEntity(ScenarioEntityType type, int id);
		bool RemoveEntity(ScenarioEntityType type, int id);
		IEnumerable<IScenarioEntity> GetEntities();
	}

	/// <summary>
	/// Represents a collection of scenarios.
	/// </summary>
	public interface IScenarioCollection : IEnumerable<IScenario>, IEnumerable
	{
		int Count { get; }
		IScenario this[int id] { get; }
		IScenario this[string name] { get; }
		IScenario Create();
		IScenario Create(string name);
		IScenario Create(string name, string description);
		bool Remove(int id);
		bool Remove(string name);
	}

	/// <summary>
	/// Represents an entity belonging to a scenario.
	/// </summary>
	public interface IScenarioEntity
	{
		ScenarioEntityType Type { get; set; }
		int Id { get; set; }
	}
}
