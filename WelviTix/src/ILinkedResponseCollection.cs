using System.Collections.Generic;

namespace WelviTix
{
  /// <summary>
  /// Linked responses keyed by response id.
  /// </summary>
  public interface ILinkedResponseCollection : IEnumerable<ILinkedResponse>
  {
    /// <summary>
    /// Number of items in the collection.
    /// </summary>
    int Count { get; }

    /// <summary>
    /// Creates a linked response and adds it its collection.
    /// </summary>
    /// <param name="responseId">The response id</param>
    /// <param name="visibility">The visibility mode</param>
    /// <returns>The created LinkedResponse</returns>
    ILinkedResponse Create(int responseId, LinkedResponseVisibility visibility);

    /// <summary>
    /// Removes a linked response using its id.
    /// </summary>
    /// <param name="LinkedResponseId">The response id</param>
    bool Remove(int LinkedResponseId);
  }
}
