namespace WelviTix
{
    /// <summary>
    /// Controls how anonymisation spreads across the options of a "multiple" question. With
    /// Automatic, one anonymised selection marks the others as anonymised too.
    /// </summary>
    public enum QuestionAnonymisationType
    {
        /// <summary>No "anonymization" for multiple responses</summary>
        None,
        /// <summary>
        /// If a "multiple" responses selected is anonymized (e.g. because values are monitored but not recorded), 
        /// the other "multiple" responses will also be considered as anonymized
        /// </summary>
        Automatic,
        /// <summary>If a "multiple" option is anonymized (especially is "Other"), its value will be saved as text (but never exported)</summary>
        Manual
    }
}
