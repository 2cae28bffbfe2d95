/*
 * Declares a record entity for a category with a settable name.
 */
namespace WelviTix
{
  public interface ICategory : IRecordEntity
  {
    string Name { get; set; }
  }
}
