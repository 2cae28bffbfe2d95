using System;
using System.Collections;
using System.Collections.Generic;

namespace WelviTix
{
	/// <summary>
	/// Represents a resource of a survey.
	/// </summary>
	public interface IResource : IRecordEntity
	{
		string Name { get; set; }
		ResourceType Type { get; set; }
		/// <summary>
		/// One file per language: the collection is indexed, created and removed by language id.
		/// </summary>
		IResourceFileCollection TranslatedFiles { get; }
		bool Extract(string directory);
		ICollection<int> GetScenarios();
		bool AddToScenario(int scenarioId);
		bool RemoveFromScenario(int scenarioId);
		/// <summary>
		/// The checksum is a uint, so compare it as such; values above int.MaxValue would turn
		/// negative if cast to int.
		/// </summary>
		uint GetChecksum();
	}

	/// <summary>
	/// Represents a collection of resources.
	/// </summary>
	public interface IResourceCollection : IEnumerable<IResource>, IEnumerable
	{
		int Count { get; }
		/// <summary>
		/// Resources can be looked up and removed either by id or by name.
		/// </summary>
		IResource this[int id] { get; }
		IResource this[string name] { get; }
		IResource Create(string name);
		bool Remove(int id);
		bool Remove(string name);
	}

	/// <summary>
	/// Represents the file of a resource for a language.
	/// </summary>
	public interface IResourceFile
	{
		int LanguageId { get; }
		bool IsExternal { get; set; }
		string FileLocation { get; set; }
		ICollection<byte> Data { get; set; }
	}

	/// <summary>
	/// Represents a collection of resource files indexed by language.
	/// </summary>
	public interface IResourceFileCollection : IEnumerable<IResourceFile>, IEnumerable
	{
		int Count { get; }
		IResourceFile this[int languageId] { get; }
		IResourceFile Create(int languageId);
		bool Remove(int languageId);
	}
}
