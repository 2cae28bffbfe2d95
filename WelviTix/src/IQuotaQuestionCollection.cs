using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WelviTix
{
	/// <summary>
	/// Represents a quota question collection.
	/// </summary>
	public interface IQuotaQuestionCollection : ICollection<IQuotaQuestion>, IEnumerable<IQuotaQuestion>, IEnumerable
	{
		/// <summary>
		/// Gets the <see cref="IQuotaQuestion"/> at the specified token.
		/// </summary>
		IQuotaQuestion this[int token] { get; }
		/// <summary>
		/// Creates a new quota question from the specified question id.
		/// </summary>
		/// <param name="QuestionId">The id of the question to base the new <see cref="IQuotaQuestion"/> object upon.</param>
		/// <returns>A reference to new question, false if an error occurs.</returns>
		IQuotaQuestion Create(int QuestionId);
	}
}
