using System.Collections;
using Iesi.Collections;

namespace Orm.Util
{
	/// <summary>
	/// Gives the ORM collections access to a persistent object's collections and owner references,
	/// each chosen by key.
	/// </summary>
	public interface ORMAdapter
	{
		ISet GetSet(int key);

		IList GetList(int key);

		IList GetCollection(int key);

		IDictionary GetMap(int key);

		void SetOwner(object owner, int key);
	}
}
