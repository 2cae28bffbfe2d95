using System.Collections.Generic;

namespace WelviTix
{
    /// <summary>
    /// Plain holder of a control's rendering, filled in by the renderer.
    /// </summary>
    internal class ControlRender : IControlRender
    {
        public virtual string OutputId { get; set; }
        public virtual string Header { get; set; }
        public virtual string Placeholder { get; set; }
        public virtual string Footer { get; set; }
        public virtual bool IsRendered { get; set; }
        public virtual ICollection<IError> Errors { get; set; }
    }
}
