/*
 * Holds identity, resolution and capability strings for an interview's web client.
 */
namespace WelviTix
{
  public interface IInterviewWebInformation
  {
    string Identity { get; set; }
    string Resolution { get; set; }
    string Capabilities { get; set; }
  }
}
