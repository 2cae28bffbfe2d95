namespace WelviTix
{
    /// <summary>
    /// Visibility of filtered linked responses. Inherit defers to the owning question's own
    /// visibility setting.
    /// </summary>
    public enum LinkedResponseVisibility
    {
        /// <summary>Use the visibility of the question</summary>
        Inherit,

        /// <summary>Never visible filtered linked responses, similar to QuestionVisibilityType.None</summary>
        AlwaysHidden,

        /// <summary>Always visible filtered responses.<br/>If the query string is empty, all "valid" responses will be displayed.</summary>
        AlwaysVisible,
    }
}
