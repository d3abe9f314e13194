using System.Collections;

namespace Iesi.Collections
{
	/// <summary>
	/// A collection of distinct objects, as ORMSet, ORMList and ORMAdapter use it.
	/// </summary>
	public interface ISet : ICollection
	{
		bool Add(object o);

		bool Remove(object o);

		void Clear();

		bool Contains(object o);
	}
}
