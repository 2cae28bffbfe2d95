namespace WelviTix
{
    /// <summary>
    /// Represents the question inside a quota.
    /// </summary>
    public interface IQuotaQuestion : IQuotaNode
	{
        /// <summary>
        /// Gets the id of the question.
        /// </summary>
        /// <value>The id of the question.</value>
        int QuestionId { get; }
        /// <summary>
        /// Gets the type of the question.
        /// </summary>
        /// <value>The type of the question.</value>
        QuestionType QuestionType { get; }
        /// <summary>
        /// Gets the question shortcut.
        /// </summary>
        /// <value>The question shortcut.</value>
        string QuestionShortcut { get; }
        /// <summary>
        /// Gets the question import.
        /// </summary>
        /// <value>The question import.</value>
        string QuestionImport { get; }
        /// <summary>
        /// Gets the type of the question importation.
        /// </summary>
        /// <value>The type of the question importation.</value>
        QuestionImportationType QuestionImportationType { get; }
        /// <summary>
        /// Gets the question closed importation type.
        /// </summary>
        /// <value>The question closed importation type.</value>
        QuestionImportationClosedMatchingType QuestionClosedImportationType { get; }
        /// <summary>
        /// Gets the responses of the question.
        /// </summary>
        /// <value>The responses of the question.</value>
        IQuotaResponseCollection Responses { get; }
        /// <summary>
        /// Creates the numeric response.
        /// </summary>
        /// <param name="nTargetToken">The target token.</param>
        /// <param name="dRangeMin">The range min.</param>
        /// <param name="dRangeMax">The range max.</param>
        IQuotaResponseNumeric CreateResponseNumeric(int nTargetToken, double dRangeMin, double dRangeMax);
        /// <summary>
        /// Removes the numeric response.
        /// </summary>
        /// <param name="nToken">The token.</param>
        bool RemoveResponseNumeric(int nToken);
        /// <summary>
        /// Creates the response group.
        /// </summary>
        /// <param name="strName">Name of the group.</param>
        IQuotaResponseGroup CreateResponseGroup(string strName);
        /// <summary>
        /// Removes the response group.
        /// </summary>
        /// <param name="nToken">The token.</param>
        bool RemoveResponseGroup(int nToken);
        /// <summary>
        /// Moves the response.
        /// </summary>
        /// <param name="sourceToken">The source token.</param>
        /// <param name="targetToken">The target token.</param>
        int MoveResponse(int sourceToken, int targetToken);
    }
}
