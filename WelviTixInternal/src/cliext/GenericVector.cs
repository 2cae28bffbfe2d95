using System.Collections.Generic;

namespace cliext
{
	/// <summary>
	/// vector of T: made with n default elements, so they can be assigned by index at once.
	/// </summary>
	internal class vector<T> : List<T>
		{
		public vector(int _Count)
			: base(new T[_Count])
			{
			}
		}
}

/// <summary>
/// A page template's bytes; the same as vector of byte.
/// </summary>
internal class CLocList : cliext.vector<byte>
	{
	public CLocList(int _Count)
		: base(_Count)
		{
		}
	}
