/*
 * A method result that also reports completion, starting successful and not completed.
 */
namespace WelviTix
{
    internal class InterviewMethodResult : MethodResult, IInterviewMethodResult
    {
        public InterviewMethodResult()
        {
            this.IsCompleted = false;
        }
        public virtual bool IsCompleted { get; set; }
    }
}
