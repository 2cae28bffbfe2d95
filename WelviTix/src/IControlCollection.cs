using System.Collections.Generic;

namespace WelviTix
{
  /// <summary>
  /// Controls owned by a parent, addressed by name or id.
  /// </summary>
  public interface IControlCollection : IRecordEntitiesOwner<IControl>, IEnumerable<IControl>
  {
    /// <summary>
    /// The number of controls in the collection
    /// </summary>
    int Count { get; }

    /// <summary>
    /// Gets a control by its name.
    /// </summary>
    /// <param name="name">the control name</param>
    /// <returns>a control</returns>
    IControl this[string name] { get; }

    /// <summary>
    /// Creates a control.
    /// </summary>
    /// <param name="name">the control name</param>
    IControl Create(string name);


    /// <summary>
    /// Removes a control by its ID.
    /// </summary>
    /// <param name="id">the control ID</param>
    bool Remove(int id);

    /// <summary>
    /// Removes a control by its name.
    /// </summary>
    /// <param name="name">the control name</param>
    bool Remove(string name);
  }
}
