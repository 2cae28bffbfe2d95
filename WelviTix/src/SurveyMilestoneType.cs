namespace WelviTix
{
    public enum SurveyMilestoneType
    {
        /// <summary>End of the interview</summary>
        End = 1,
    }
}
