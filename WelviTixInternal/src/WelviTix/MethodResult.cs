/*
 * Base result type: a new result counts as successful with no error until a caller changes it.
 */
namespace WelviTix
{
    internal class MethodResult : IMethodResult
    {
        public MethodResult()
        {
            this.Success = true;
            this.Error = null;
        }
        public virtual bool Success { get; set; }
        public virtual IError Error { get; set; }        
    }
}
