namespace WelviTix
{
	/// <summary>
	/// Represents the result of a method call.
	/// </summary>
	public interface IMethodResult
	{
		/// <summary>
		/// Gets a value indicating whether the call succeeded.
		/// </summary>
		bool Success { get; }
		/// <summary>
		/// Gets the error of the call.
		/// </summary>
		IError Error { get; }
	}

	/// <summary>
	/// Represents the result of a method call which carries data.
	/// </summary>
	/// <typeparam name="T">The type of the data.</typeparam>
	public interface IMethodResultWithData<T> : IMethodResult
	{
		/// <summary>
		/// Gets the data.
		/// </summary>
		T Data { get; }
	}

	/// <summary>
	/// Represents the result of a structure modification.
	/// </summary>
	public interface IStructureModificationResult : IMethodResult
	{
		/// <summary>
		/// Gets the modified entities.
		/// </summary>
		IModifiedEntities ModifiedEntities { get; }
	}

	/// <summary>
	/// Represents a result which carries a question.
	/// </summary>
	public interface IQuestionResult : IMethodResult
	{
		/// <summary>
		/// Gets the question.
		/// </summary>
		IQuestion Question { get; }
	}

	/// <summary>
	/// Represents a result which carries a survey.
	/// </summary>
	public interface ISurveyResult : IMethodResult
	{
		/// <summary>
		/// Gets the survey.
		/// </summary>
		ISurvey Survey { get; }
	}

	/// <summary>
	/// Represents the result of a page template creation.
	/// </summary>
	public interface IPageTemplateCreationResult : IMethodResult
	{
		/// <summary>
		/// Gets the page template.
		/// </summary>
		IPageTemplate PageTemplate { get; }
	}
}
