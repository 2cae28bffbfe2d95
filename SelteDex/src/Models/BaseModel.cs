namespace SelteDex.Models
{
  /// <summary>
  /// Common base of the dashboard models; it has no public members, so it adds nothing to their
  /// serialised form.
  /// </summary>
  public class BaseModel
  {
  }
}
