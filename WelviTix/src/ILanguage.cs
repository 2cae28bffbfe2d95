/*
 * Identifies a language by numeric id and locale name.
 */
namespace WelviTix
{
  public interface ILanguage
  {
    int Id { get; }
    string LocaleName { get; }
  }
}
