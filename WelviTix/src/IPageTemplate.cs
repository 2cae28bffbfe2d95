/*
 * Declares page templates and their rendering. A template is a persisted record holding a name,
 * config text and raw bytes. It can be loaded from a directory, a file or memory, and rendered for
 * one question of an interview into an IPageRender. IPageTemplateCollection looks templates up by
 * id or name, and creates or removes them.
 */
using System.Collections;
using System.Collections.Generic;

namespace WelviTix
{
	/// <summary>
	/// Represents the rendering of a page.
	/// </summary>
	public interface IPageRender
	{
		string OutputId { get; }
		string Html { get; }
		string Header { get; }
		string Form { get; }
		string Footer { get; }
		bool IsRendered { get; }
		ICollection<IError> Errors { get; }
	}

	/// <summary>
	/// Represents a page template.
	/// </summary>
	public interface IPageTemplate : IRecordEntity
	{
		string Name { get; set; }
		string Config { get; set; }
		ICollection<byte> Data { get; set; }
		bool IsSystem { get; set; }
		bool LoadFromDirectory(string directory);
		bool LoadFromFileAndExtract(string srcPath, string dstDirectory);
		/// <summary>
		/// Unlike the other loaders, which return only a bool, loading from memory returns an
		/// IMethodResult whose Error can describe a failure.
		/// </summary>
		IMethodResult LoadFromMemory(byte[] data);
		bool LoadFromMemoryAndExtract(string directory);
		IPageRender RenderForQuestion(ISurvey survey, IInterview interview, string question, string ouptutId, IDictionary<string, string> properties);
	}

	/// <summary>
	/// Represents a collection of page templates.
	/// </summary>
	public interface IPageTemplateCollection : IEnumerable<IPageTemplate>, IEnumerable
	{
		int Count { get; }
		IPageTemplate this[int id] { get; }
		IPageTemplate this[string name] { get; }
		IPageTemplate Create(string name);
		bool Remove(int id);
		bool Remove(string name);
	}
}
