using System.Collections.Generic;

namespace WelviTix
{
  /// <summary>
  /// Categories owned by a survey, addressed by name or id.
  /// </summary>
  public interface ICategoryCollection : IRecordEntitiesOwner<ICategory>, IEnumerable<ICategory>
  {
    /// <summary>
    /// Length of the collection
    /// </summary>
    int Count { get; }

    /// <summary>
    /// Retrieves the category by its name.
    /// </summary>
    /// <param name="name">the category name</param>
    /// <returns>the category</returns>
    ICategory this[string name] { get; }

    /// <summary>
    /// Creates a category.
    /// </summary>
    /// <param name="name">the category name</param>
    ICategory Create(string name);

    /// <summary>
    /// Removes a category.
    /// </summary>
    /// <param name="id">the category id</param>
    /// <returns>true if the category has been removed, false otherwise</returns>
    bool Remove(int id);

    /// <summary>
    /// Removes a category.
    /// </summary>
    /// <param name="name">the category name</param>
    /// <returns>true if the category has been removed, false otherwise</returns>
    bool Remove(string name);
  }
}
