namespace WelviTix
{
    /// <summary>
    /// Rules for showing linked responses based on the interviewee's selections.
    /// RecursivelySelected applies the selection test through chains of links.
    /// </summary>
    public enum QuestionLinkType
    {
        /// <summary>Linked responses are hidden</summary>
        None,

        /// <summary>Linked responses are visible</summary>
        All,

        /// <summary>Linked responses are displayed if selected by the interviewee</summary>
        Selected,

        /// <summary>Linked responses are displayed only if not selected</summary>
        NoneSelected,

        /// <summary>Recursively linked responses are displayed only if they are selected by the interviewee</summary>
        RecursivelySelected
    }
}
