/*
 * Describes a named extension property value and whether it is inherited.
 */
namespace WelviTix
{
  public interface IExtensionProperty
  {
    string Name { get; }
    string Value { get; }
    bool IsInherited { get; }
  }
}
