using System.Collections.Generic;

namespace WelviTix
{
  /// <summary>
  /// Child elements, reached by id or by type.
  /// </summary>
  public interface IElementCollection : IRecordEntitiesOwner<IElement>, IEnumerable<IElement>
  {
    /// <summary>
    /// Length of the collection.
    /// </summary>
    int Count { get; }
  
    /// <summary>
    /// Gets an element by its ID.
    /// </summary>
    /// <param name="id">the element ID</param>
    /// <returns>the element</returns>
    IElement GetById(int id);

    /// <summary>
    /// Gets an element by its type.
    /// The element type must be MergingPage
    /// </summary>
    /// <param name="type">the element type</param>
    /// <returns>the element</returns>
    IElement GetByType(ElementType type);

    /// <summary>
    /// Creates an element.
    /// </summary>
    /// <param name="position">the element position</param>
    IElement Create(int position);
    
    /// <summary>
    /// Removes an element by its ID.
    /// </summary>
    /// <param name="id">the element ID</param>
    /// <returns>true if the element has been removed, false otherwise</returns>
    bool Remove(int id);
  }
}
