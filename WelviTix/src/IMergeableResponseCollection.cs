using System.Collections.Generic;

namespace WelviTix
{
  /// <summary>
  /// Mergeable responses keyed by main caption.
  /// </summary>
  public interface IMergeableResponseCollection : IEnumerable<IMergeableResponse>
  {
    /// <summary>
    /// Number of items in the collection.
    /// </summary>
    int Count { get; }

    /// <summary>
    /// Gets a mergeable response using a main caption.
    /// </summary>
    /// <param name="mainCaption">The response main caption</param>
    /// <returns>The mergeable response</returns>
    IMergeableResponse this[string mainCaption] { get; }

    /// <summary>
    /// Creates a mergeable response and adds it its collection.
    /// </summary>
    /// <param name="mainCaption">The response main caption</param>
    /// <returns>The created mergeable response</returns>
    IMergeableResponse Create(string mainCaption);

    /// <summary>
    /// Removes the mergeale response with the specified main caption from the collection.
    /// </summary>
    /// <param name="mainCaption">The mergeable response value</param>
    bool Remove(string mainCaption);
  }
}
