using System.Collections.Generic;

namespace WelviTix
{
  /// <summary>
  /// Languages addressed by id.
  /// </summary>
  public interface ILanguageCollection : IEnumerable<ILanguage>
  {
    /// <summary>
    /// Gets the number of language in the collection.
    /// </summary>
    int Count { get; }

    /// <summary>
    /// Gets the language with the specified id.
    /// </summary>
    /// <param name="id">identifier of the language to retrieve</param>
    /// <return>the retrieved language</return>
    ILanguage this[int id] { get; }

    /// <summary>
    /// Adds the specified language to the collection.
    /// </summary>
    /// <param name="language">Language to add</param>
    void Add(ILanguage language);

    /// <summary>
    /// Removes the language with the specified id from the collection.
    /// </summary>
    /// <param name="id">Identifier of the language to remove</param>
    void Remove(int id);
  }
}
