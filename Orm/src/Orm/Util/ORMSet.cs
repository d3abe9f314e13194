namespace Orm.Util
{
	using System;

	using Iesi.Collections;

	/// <summary>
	/// Wraps one set held by the owner's adapter and, on add and remove, updates the other side of
	/// the link. CollType KEY_MUL_ONE_TO_MANY sets the target's single owner reference;
	/// KEY_MUL_MANY_TO_MANY edits the target's own set. Any other value updates only this side.
	/// </summary>
	public class ORMSet
	{
		private object Owner;
		private ORMAdapter OwnerAdapter;
		private int OwnerKey;
		private int TargetKey;
		private bool BiDirectional;
		private int CollType;

		public ORMSet(object owner, ORMAdapter ownerAdapter, int ownerKey, int targetKey, bool biDirectional, int collType)
		{
			Owner = owner;
			OwnerAdapter = ownerAdapter;
			OwnerKey = ownerKey;
			TargetKey = targetKey;
			BiDirectional = biDirectional;
			CollType = collType;
		}

		/// <summary>
		/// Every member reads the set from the adapter on each call and keeps no copy.
		/// </summary>
		protected System.Collections.IEnumerator GetEnumerator()
		{
			return OwnerAdapter.GetSet(OwnerKey).GetEnumerator();
		}

		/// <summary>
		/// The owner side is updated first; the target side is touched only when a target adapter
		/// is given.
		/// </summary>
		protected void Add(object target, ORMAdapter targetAdapter)
		{
			OwnerAdapter.GetSet(OwnerKey).Add(target);
			if (targetAdapter != null)
			{		
				if(CollType == ORMBaseConstants.KEY_MUL_ONE_TO_MANY)
				{
					targetAdapter.SetOwner(Owner, TargetKey);
				} 
				else if(CollType == ORMBaseConstants.KEY_MUL_MANY_TO_MANY)
				{
					ISet sSet = targetAdapter.GetSet(TargetKey);
					
					// If the target set is null, the same lookup is repeated, and the owner is
					// added only if that second lookup returns a set.
					if (sSet == null)
					{
						ISet tSet = targetAdapter.GetSet(TargetKey);
						if (tSet != null)
							tSet.Add(Owner);
					}
					else
					{
						sSet.Add(Owner);
					}
				}
			}
		}

		public void Clear()
		{
			OwnerAdapter.GetSet(OwnerKey).Clear();
		}

		/// <summary>
		/// Counts the adapter's set as it is now, so the result reflects changes made through the
		/// adapter directly.
		/// </summary>
		public int Size()
		{
			return OwnerAdapter.GetSet(OwnerKey).Count;
		}

		public bool IsEmpty()
		{
			return Size()==0;
		}

		/// <summary>
		/// For KEY_MUL_ONE_TO_MANY the target's owner is cleared by setting it to null.
		/// </summary>
		protected void Remove(object target, ORMAdapter targetAdapter)
		{
			OwnerAdapter.GetSet(OwnerKey).Remove(target);
			if (targetAdapter != null)
			{
				if(CollType == ORMBaseConstants.KEY_MUL_ONE_TO_MANY)
				{
					targetAdapter.SetOwner(null, TargetKey);
				}
				else if(CollType == ORMBaseConstants.KEY_MUL_MANY_TO_MANY)
				{
					ISet sSet = targetAdapter.GetSet(TargetKey);
					
					if (sSet == null)
					{
						ISet tSet = targetAdapter.GetSet(TargetKey);
						if (tSet != null)
							tSet.Remove(Owner);
					}
					else
					{
						sSet.Remove(Owner);
					}
				}
			}
		}

		protected bool Contains(object target)
		{
			return OwnerAdapter.GetSet(OwnerKey).Contains(target);
		}

		/// <summary>
		/// Copies from index 0; the array must be large enough to hold Size() elements.
		/// </summary>
		protected void ToArray(System.Array a)
		{
			OwnerAdapter.GetSet(OwnerKey).CopyTo(a, 0);
		}

		internal ISet GetSet()
		{
			return OwnerAdapter.GetSet(OwnerKey);
		}
	}
}
