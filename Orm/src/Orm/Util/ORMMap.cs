/*
 * Wraps a dictionary-valued collection held by an owner's adapter. Every operation fetches the
 * dictionary from the adapter by _ownerKey on each call rather than keeping a reference. For
 * one-to-many collections, Add and Remove also set or clear the back reference on the target's
 * adapter under _targetKey. Most operations are protected, for use by derived classes.
 */
using System;
using System.Collections;


namespace Orm.Util
{
    public class ORMMap
    {
        private readonly Object _owner;
        private readonly ORMAdapter _ownerAdapter;
        private readonly int _ownerKey; // collection key in owner object.
        private readonly int _targetKey;// collection key in target object.
        private readonly bool _biDirectional;
        /// <summary>
        /// Compared against KEY_MUL_ONE_TO_MANY to decide whether Add and Remove maintain the
        /// target's owner.
        /// </summary>
        private readonly int _collType;

        public ORMMap(object owner, ORMAdapter ownerAdapter, int ownerKey, int targetKey,bool biDirectional,int collType)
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
            return _ownerAdapter.GetMap(_ownerKey).Values.GetEnumerator();
        }

        protected void Add(object key, object target, ORMAdapter targetAdapter)
        {
            // IDictionary.Add throws ArgumentException for a key already present, so a duplicate
            // fails before any owner is set.
            _ownerAdapter.GetMap(_ownerKey).Add(key, target);
            //set owner for one-to-many association collection.
            if (targetAdapter != null && _collType == ORMBaseConstants.KEY_MUL_ONE_TO_MANY)
            {
                // The target's owner is set to this map's owner only for one-to-many collections;
                // a null targetAdapter skips this step.
                targetAdapter.SetOwner(_owner, _targetKey);
            }
        }

        public void Clear()
        {
            _ownerAdapter.GetMap(_ownerKey).Clear();
        }

        public int Size()
        {
            return _ownerAdapter.GetMap(_ownerKey).Count;
        }

        public bool IsEmpty()
        {
            return Size() == 0;
        }

        protected void Remove(object target, ORMAdapter targetAdapter)
        {
            _ownerAdapter.GetMap(_ownerKey).Remove(target);
            //set owner to NULL for one-to-many association collection.
            if (targetAdapter != null && _collType == ORMBaseConstants.KEY_MUL_ONE_TO_MANY)
            {
                // Setting the owner to null detaches the removed target from this map's owner.
                targetAdapter.SetOwner(null, _targetKey);
            }
        }

        protected Boolean Contains(object target)
        {
            return _ownerAdapter.GetMap(_ownerKey).Contains(target);
        }

        protected Object GetImpl(Object key)
        {
            return _ownerAdapter.GetMap(_ownerKey)[key];
        }

        protected IEnumerator GetKeyEnumerator()
        {
            return _ownerAdapter.GetMap(_ownerKey).Keys.GetEnumerator();
        }

        protected void ToArray(Array a)
        {
            // Values are copied starting at index 0, so the array must hold at least Size()
            // elements.
            _ownerAdapter.GetMap(_ownerKey).Values.CopyTo(a, 0);
        }

        protected internal IDictionary GetMap()
        {
            return _ownerAdapter.GetMap(_ownerKey);
        }
    }

}
