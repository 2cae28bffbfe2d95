/*
 * Contract for an enumerable category collection with lookup and creation by name, removal by
 * numeric id or by name, and a count.
 */
namespace WelviTix
{
	public interface ICategoryCollection2 : IRecordEntitiesOwner<ICategory>, System.Collections.Generic.IEnumerable<ICategory>, System.Collections.IEnumerable
	{
		int Count { get; }
		ICategory this[string name] { get; }
		ICategory Create(string name);
		bool Remove(int id);
		bool Remove(string name);
	}
}
