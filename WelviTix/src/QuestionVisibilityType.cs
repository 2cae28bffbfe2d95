namespace WelviTix
{
    /// <summary>
    /// None hides the question and every reference to it, which is stronger than OnlySubQuestions.
    /// </summary>
    public enum QuestionVisibilityType
    {
        /// <summary>The question is displayed</summary>
        Full,

        /// <summary>The question is hidden, but its subquestions are displayed</summary>
        OnlySubQuestions,

        /// <summary>All the reference to the question and all its subquestions are hidden</summary>
        None
    }
}
