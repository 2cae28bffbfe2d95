namespace WelviTix
{
    /// <summary>
    /// Component type to look for
    /// </summary>
    public enum SurveyComponent
    {
        /// <summary>Look for Responses</summary>
        Responses = 1,

        /// <summary>Look for Routings</summary>
        Routings = 2,

        /// <summary>Look for Screens</summary>
        Screens = 3,

        /// <summary>Look for Resources</summary>
        Resources = 4
    }
}
