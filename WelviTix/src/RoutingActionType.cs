namespace WelviTix
{
    public enum RoutingActionType
    {
        /// <summary>
        /// Undefined is -1, so the first real action, Skip, gets zero.
        /// </summary>
        Undefined = -1,

        /// <summary>Never display the question</summary>
        Skip,

        /// <summary>Always display the question and allow the interviewee to answer</summary>
        Ask,

        /// <summary>Go to a specific question</summary>
        Goto,

        /// <summary>Stops the interview</summary>
        AbandonInterview,

        /// <summary>Automatically assign a value to a question</summary>
        SetValue,

        /// <summary>Displays a message to the interviewee</summary>
        ShowMessage,

        /// <summary>All selected responses in the conditions are ignored</summary>
        IgnoreResponses,

        /// <summary>Change the order of question</summary>
        ChangeQuestionOrder,

        /// <summary>Change the order of responses for a question</summary>
        ChangeResponseOrder,

        /// <summary>Change the current language</summary>
        SetLanguage,

        /// <summary>Change the current scenario</summary>
        SetScenario,

        /// <summary>Send an email to the specified destination</summary>
        SendEmail,

        /// <summary>Executes a SQL query</summary>
        RunSQL,

        /// <summary>Executes an exectable program</summary>
        RunProgram,

        /// <summary>Query an external webservice</summary>
        QueryWebService,

        /// <summary>
        /// These members have no explicit values and follow on in sequence, so inserting an action
        /// above them shifts their stored numbers.
        /// </summary>
        StartPredictiveDialing,
        StartRecording,
        InterruptRecording,
        RunSyvonixScript,
    }
}
