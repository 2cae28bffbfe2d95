namespace WelviTix
{
    public enum RoutingStartType
    {
        /// <summary>The routing is fired when entering a specific question</summary>
        Question,

        /// <summary>The routing is fired at the beginning of the interview</summary>
        StartInterview,

        /// <summary>The routing is fired when entering any question</summary>
        AllQuestions,

        /// <summary>The routing is fired when restarting the interview</summary>
        RestartInterview,

        /// <summary>The routing is fired at the end of the interview</summary>
        EndInterview
    }
}
