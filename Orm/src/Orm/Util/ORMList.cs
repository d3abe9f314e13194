/*
 * Presents one collection property of an owner object as a list whose storage is fetched from the
 * owner's adapter by _ownerKey on every call. Adding, inserting and removing also update the other
 * side of the association through the target's adapter. A one-to-many link sets or clears the
 * target's owner reference. A many-to-many link adds or removes the owner in the target's list, or
 * in its set when no list is returned. Index reads and writes through GetImpl, RemoveImpl and
 * SetImpl change only the owner side.
 */
using System;
using System.Collections.Generic;
using Iesi.Collections;
using System.Collections;

namespace Orm.Util
{
	public class ORMList
	{
		private readonly object _owner;
		private readonly ORMAdapter _ownerAdapter;
		/// <summary>
		/// Key passed to the owner adapter's GetList to reach the backing list.
		/// </summary>
		private readonly int _ownerKey;
		/// <summary>
		/// Key that the target's adapter uses to reach the reverse side: the owner reference or the
		/// owner collection.
		/// </summary>
		private readonly int _targetKey;
		private readonly bool _biDirectional;
		private readonly int _collType;
	
		
		public ORMList(object owner, ORMAdapter ownerAdapter, int ownerKey, int targetKey, bool biDirectional, int collType)
		{		
			_owner = owner;
			_ownerAdapter = ownerAdapter;		
			_ownerKey = ownerKey;	
			_targetKey = targetKey;	
			_biDirectional = biDirectional;	
			_collType = collType;
		}
	
	
		protected IEnumerator GetEnumerator()
		{
			return _ownerAdapter.GetList(_ownerKey).GetEnumerator();
		}
		
		/// <summary>
		/// The target is appended to the owner's list before the reverse side is touched, so an
		/// exception from targetAdapter leaves the owner side already changed. A null targetAdapter
		/// updates only the owner side.
		/// </summary>
		protected void Add(Object target, ORMAdapter targetAdapter)
		{
			_ownerAdapter.GetList(_ownerKey).Add(target);
			if (targetAdapter != null)
			{	
				// KEY_MUL_ONE_TO_MANY means the target holds a single back-reference to the owner.
				// KEY_MUL_MANY_TO_MANY means the target holds a collection of owners. Any other value
				// updates only this side.
				if (_collType == ORMBaseConstants.KEY_MUL_ONE_TO_MANY)
				{
					targetAdapter.SetOwner(_owner, _targetKey);
				}			
				else if (_collType == ORMBaseConstants.KEY_MUL_MANY_TO_MANY)
				{
					// A many-to-many target may hold its owners in a list or a set. The list is
					// tried first and the set only when GetList returns null; if both are null,
					// nothing more is updated.
					IList targetList = targetAdapter.GetList(_targetKey);
					if (targetList == null)
					{
						ISet targetSet = targetAdapter.GetSet(_targetKey);
						if(targetSet != null)
							targetSet.Add(_owner);
					}
					else
						targetList.Add(_owner);
				}
			}
		}
	
		public void Clear()
		{
			_ownerAdapter.GetList(_ownerKey).Clear();
		}
	
	
		public int Size()
		{
			return _ownerAdapter.GetList(_ownerKey).Count;
		}
	
		public bool IsEmpty()
		{
			// Relies on Size, so an adapter that returns a null list makes this throw instead of
			// reporting empty.
			return 0 == Size();
		}

		/// <summary>
		/// Mirrors Add by removing from the owner list first, then clearing the one-to-many owner
		/// or removing the owner from the target's many-to-many list or set.
		/// </summary>
		protected void Remove(Object target, ORMAdapter targetAdapter)
		{
			_ownerAdapter.GetList(_ownerKey).Remove(target);
			if (targetAdapter != null)
			{	
				if (_collType == ORMBaseConstants.KEY_MUL_ONE_TO_MANY)
				{
					targetAdapter.SetOwner(null, _targetKey);
				}
				else if (_collType == ORMBaseConstants.KEY_MUL_MANY_TO_MANY)
				{
					IList targetList = targetAdapter.GetList(_targetKey);
					if (targetList == null)
					{
						ISet targetSet = targetAdapter.GetSet(_targetKey);
						if(targetSet!=null)
							targetSet.Remove(_owner);
					}
					else
						targetList.Remove(_owner);
				}
			}
		}
	
		protected bool Contains(Object target)
		{
			return _ownerAdapter.GetList(_ownerKey).Contains(target);
		}
	
		protected void ToArray(Array a)
		{
			_ownerAdapter.GetList(_ownerKey).CopyTo(a, 0);
		}

		protected object GetImpl(int index)
		{		
			return _ownerAdapter.GetList(_ownerKey)[index];
		}
	
		protected void RemoveImpl(int index)		
		{
			_ownerAdapter.GetList(_ownerKey).RemoveAt(index);
		}
	
		/// <summary>
		/// Does the same reverse-side update as Add, but places obj at index; IList.Insert throws
		/// when index is beyond the list's count.
		/// </summary>
		protected void InsertImpl(int index, object obj, ORMAdapter targetAdapter)
		{
			_ownerAdapter.GetList(_ownerKey).Insert(index, obj);
			if (targetAdapter != null)
			{	
				if (_collType == ORMBaseConstants.KEY_MUL_ONE_TO_MANY)
				{
					targetAdapter.SetOwner(_owner, _targetKey);
				}
				else if (_collType == ORMBaseConstants.KEY_MUL_MANY_TO_MANY)
				{
					IList targetList = targetAdapter.GetList(_targetKey);
					if (targetList == null)
					{
						ISet targetSet = targetAdapter.GetSet(_targetKey);
						if(targetSet!=null)
							targetSet.Add(_owner);
					}
					else
						targetList.Add(_owner);
				}
			}
		}
	
		protected int IndexOf(Object obj)
		{
			return _ownerAdapter.GetList(_ownerKey).IndexOf(obj);
		}
	
		protected void SetImpl(int index, Object obj)
		{
			_ownerAdapter.GetList(_ownerKey)[index] = obj;
		}
	
		/// <summary>
		/// Returns whatever the owner adapter hands back; changes made through it skip the
		/// reverse-side updates of Add, InsertImpl and Remove.
		/// </summary>
		protected internal IList GetList()
		{
			return _ownerAdapter.GetList(_ownerKey);
		}
	}
}
