/*
 * Base adapter in which every collection lookup returns null and SetOwner does nothing, so
 * subclasses override only the keys they serve, and callers must handle null results.
 */
using System.Collections;
using Iesi.Collections;

namespace Orm.Util
{
	public abstract class AbstractORMAdapter : ORMAdapter
	{
		#region ORMAdapter 成员

		public virtual ISet GetSet(int key)
		{
			return null;
		}

        public virtual IList GetList(int key)
		{
			return null;
		}
		
        public virtual IList GetCollection(int key)
		{
			return null;
		}
		
        public virtual IDictionary GetMap(int key)
		{
			return null;
		}

		public virtual void SetOwner(object owner, int key)
		{
		}
		#endregion
	}
}
