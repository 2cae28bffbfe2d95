/*
 * Holds a mergeable response's main caption and resource path.
 */
namespace WelviTix
{
  public interface IMergeableResponse
  {
    string MainCaption { get; set; }
    string ResourcePath { get; set; }
  }
}
