/*
 * Describes one error: its kind, code, source, span and extra text.
 */
namespace WelviTix
{
  public interface IError
  {
    ErrorType Type { get; }
    int Code { get; }
    string Source { get; }
    int StartingPosition { get; }
    int Length { get; }

    string ExtraDescription { get; }
  }
}
