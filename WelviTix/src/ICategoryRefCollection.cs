using System.Collections.Generic;

namespace WelviTix
{
  /// <summary>
  /// References to existing categories; adding or removing a reference does not create or delete
  /// the category.
  /// </summary>
  public interface ICategoryRefCollection : IEnumerable<ICategory>
  {
    /// <summary>
    /// Length of the collection
    /// </summary>
    int Count { get; }

    /// <summary>
    /// Retrieves the category ref by its id.
    /// </summary>
    /// <param name="id">the category ref id</param>
    /// <returns>the category ref</returns>
    ICategory this[int id] { get; }

    /// <summary>
    /// Retrieves the category ref by its name.
    /// </summary>
    /// <param name="name">the category ref name</param>
    /// <returns>the category ref</returns>
    ICategory this[string name] { get; }

    /// <summary>
    /// Adds a category ref.
    /// </summary>
    /// <param name="id">the category ref id</param>
    void Add(int id);

    /// <summary>
    /// Adds a category ref.
    /// </summary>
    /// <param name="name">the category ref name</param>
    void Add(string name);

    /// <summary>
    /// Removes a category ref.
    /// </summary>
    /// <param name="id">the category ref id</param>
    /// <returns>true if the category ref has been removed, false otherwise</returns>
    bool Remove(int id);

    /// <summary>
    /// Removes a category ref.
    /// </summary>
    /// <param name="name">the category ref name</param>
    /// <returns>true if the category ref has been removed, false otherwise</returns>
    bool Remove(string name);
  }
}
