/*
 * Method result that also carries a settable reference to its survey.
 */
namespace WelviTix
{
    internal class SurveyResult : MethodResult, ISurveyResult
    {
        public virtual ISurvey Survey { get; set; }
    }
}
