using System.Collections.Generic;

namespace WelviTix
{
	/// <summary>
	/// Provides access to a collection of controls in the survey.
	/// </summary>
	public interface IControlRefCollection : IEnumerable<IControl>
	{
		#region Properties

		/// <summary>
		/// Gets the number of control in the collection.
		/// </summary>
		int Count { get; }

		/// <summary>
		/// Specifies a control by its unique identifier.
		/// </summary>
		/// <value>
		/// The <see cref="WelviTix.IControl"/> or <c>null</c> if there is no
		/// control with this identifier.
		/// </value>
		IControl this[int id] { get; }

		/// <summary>
		/// Specifies a control by its name.
		/// </summary>
		/// <value>
		/// The <see cref="WelviTix.IControl"/> or <c>null</c> if there is no
		/// control with this name.
		/// </value>
		IControl this[string name] { get; }

		#endregion

		#region Methods

		/// <summary>
		/// Creates a new control with the specified name.
		/// </summary>
		/// <param name="name">
		/// An unique name of the control.<para/>
		/// The name is case-insensitive and should begin by a letter and contains
		/// only letters, digit or underscore and have no space in it.
		/// </param>
		/// <returns>
		/// The new control. If a name was not specified a new name is automatically
		/// generated for it.
		/// </returns>
		/// <exception cref="WelviTix.InvalidControlNameException">
		/// Occur if specified name is not valid.
		/// </exception>
		IControl Create(string name);

		/// <summary>
		/// Removes a control by its unique identifier.
		/// </summary>
		/// <returns>
		/// <c>true</c> if the control was removed.
		/// </returns>
		bool Remove(int id);

		/// <summary>
		/// Removes a control by its name.
		/// </summary>
		/// <returns>
		/// <c>true</c> if the control was removed.
		/// </returns>
		bool Remove(string name);

		#endregion
	}
}
