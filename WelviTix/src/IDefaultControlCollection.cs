using System.Collections.Generic;

namespace WelviTix
{
  /// <summary>
  /// Maps each question type to at most one default control id.
  /// </summary>
  public interface IDefaultControlCollection : IEnumerable<IDefaultControl>
  {
    /// <summary>
    /// Length of the collection.
    /// </summary>
    int Count { get; }

    /// <summary>
    /// Creates a control.
    /// </summary>
    /// <param name="questionType">the question type</param>
    /// <param name="controlId">the control id</param>
    IDefaultControl Create(QuestionTypeForDefaultControl questionType, int controlId);

    /// <summary>
    /// Gets a control by its question type.
    /// </summary>
    /// <param name="questionType">the question type</param>
    /// <returns>the control id</returns>
    int this[QuestionTypeForDefaultControl questionType] { get; set; }

    /// <summary>
    /// Checks if collection contains a control.
    /// </summary>
    /// <param name="questionType">the question type</param>
    /// <returns>true if collection contains the control, false otherwise</returns>
    bool Contains(QuestionTypeForDefaultControl questionType);

    /// <summary>
    /// Removes a control by its question type.
    /// </summary>
    /// <param name="questionType">the question type</param>
    /// <returns>true if the controle has been removed, false otherwise</returns>
    bool Remove(QuestionTypeForDefaultControl questionType);

    /// <summary>
    /// Clears the collection.
    /// </summary>
    void Clear();
  }
}
