/*
 * Adds the created control to a general method result.
 */
namespace WelviTix
{
  public interface IControlCreationResult : IMethodResult
  {
    IControl Control { get; }
  }
}
