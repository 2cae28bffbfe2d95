/*
 * Holds the user, session and language ids passed to engine factories.
 */
namespace WelviTix
{
  public interface IContext
  {
    int UserId { get; set; }
    string SessionId { get; set; }
    int LanguageId { get; set; }
  }
}
