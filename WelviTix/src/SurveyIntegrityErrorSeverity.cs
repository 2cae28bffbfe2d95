/*
 * Integrity error severities in rising order after Undefined at zero.
 */
namespace WelviTix
{
    public enum SurveyIntegrityErrorSeverity
    {
        /// <summary>Severity not specified</summary>
        Undefined,

        Low,
        Medium,
        High,
        Critical
    }
}
