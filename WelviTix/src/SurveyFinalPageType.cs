/*
 * Kinds of final page, with Final at zero as the default value.
 */
namespace WelviTix
{
    public enum SurveyFinalPageType
    {
        Final,
        Pause,
        OutOfQuota,
        ScreenOut,
        Offline,
        AlreadyCompleted,
        InternalError
    }
}
