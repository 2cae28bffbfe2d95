/*
 * Pairs a response id with a settable visibility mode.
 */
namespace WelviTix
{
  public interface ILinkedResponse
  {
    int Id { get; }
    LinkedResponseVisibility Visibility { get; set; }
  }
}
