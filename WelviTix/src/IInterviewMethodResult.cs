/*
 * Extends a method result with a flag saying the interview completed.
 */
namespace WelviTix
{
  public interface IInterviewMethodResult : IMethodResult
  {
    bool IsCompleted { get; }
  }
}
