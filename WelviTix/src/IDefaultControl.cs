/*
 * Maps one question type to a control id and its extension properties.
 */
namespace WelviTix
{
  public interface IDefaultControl
  {
    QuestionTypeForDefaultControl QuestionType { get; }
    int ControlId { get; }
    IExtensionPropertyCollection Properties { get; }
  }
}
