/*
 * Declares a control render's output id, header, placeholder, footer, rendered flag and errors.
 */
using System.Collections.Generic;

namespace WelviTix
{
  public interface IControlRender
  {
    string OutputId { get; }
    string Header { get; }
    string Placeholder { get; }
    string Footer { get; }
    bool IsRendered { get; }
    ICollection<IError> Errors { get; }
  }
}
