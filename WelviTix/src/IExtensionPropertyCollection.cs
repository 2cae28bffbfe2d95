using WelviTix;
using System.Collections.Generic;

namespace WelviTix
{
  /// <summary>
  /// Extension properties keyed by name.
  /// </summary>
  public interface IExtensionPropertyCollection : IEnumerable<IExtensionProperty>
  {
    /// <summary>
    /// Length of the collection
    /// </summary>
    int Count { get; }

    /// <summary>
    /// Gets the value of a stylesheet variable.
    /// </summary>
    /// <param name="name">the variable name</param>
    /// <returns>the variable value</returns>
    string this[string name] { get; set; }

    /// <summary>
    /// Checks the existence of a stylesheet variable
    /// </summary>
    /// <param name="name">the variable name</param>
    /// <returns>true if variable exists, false otherwise</returns>
    bool Contains(string name);

    /// <summary>
    /// Creates a stylesheet variable
    /// </summary>
    /// <param name="name">the variable name</param>
    /// <param name="value">the variable value</param>
    IExtensionProperty Create(string name, string value);

    /// <summary>
    /// Removes a stylesheet variable
    /// </summary>
    /// <param name="name">the variable name</param>
    /// <returns>true if variable has been removed, false otherwise</returns>
    bool Remove(string name);

    /// <summary>
    /// Clears the collection
    /// </summary>
    void Clear();

    /// <summary>
    /// Explicitly returns resolved variables values, inherited by theme and from default system variables
    /// </summary>
    /// <returns>an enumerable of resolved variables</returns>
    IEnumerable<IExtensionProperty> GetResolvedCascadingValues();
  }
}
