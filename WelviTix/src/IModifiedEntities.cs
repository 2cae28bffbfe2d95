using System.Collections.Generic;

namespace WelviTix
{
	/// <summary>
	/// Represents the entities modified by an operation.
	/// </summary>
	public interface IModifiedEntities
	{
		/// <summary>
		/// Gets the modified questions.
		/// </summary>
		IEnumerable<IQuestion> Questions { get; }
		/// <summary>
		/// Gets the modified elements.
		/// </summary>
		IEnumerable<IElement> Elements { get; }
		/// <summary>
		/// Gets the modified responses.
		/// </summary>
		IEnumerable<IResponse> Responses { get; }
		/// <summary>
		/// Gets the modified routings.
		/// </summary>
		IEnumerable<IRouting> Routings { get; }
	}
}
