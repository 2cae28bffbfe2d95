namespace WelviTix
{
    /// <summary>
    /// Sets when a quota is checked: once per interview, once per session, or on each live answer
    /// to its questions.
    /// </summary>
    public enum InterviewQuotaType
    {
        /// <summary>
        /// Quota is called at start of interview (GoInterview)
        /// </summary>
        StartInterview,

        /// <summary>
        /// Quota is called at start of session (GoSession)
        /// </summary>
        StartSession,

        /// <summary>
        /// Quota is called at every live answers for the specific questions
        /// </summary>
        Live,
    }
}
