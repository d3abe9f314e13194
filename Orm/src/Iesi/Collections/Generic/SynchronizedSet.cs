/*
 * Wraps an ISet so that each member call runs under a lock on the wrapped set's SyncRoot, the same
 * object that SyncRoot hands out to callers. Bulk operations first copy the argument collection
 * into a new HashedSet while holding that collection's own SyncRoot. They then release that lock
 * and apply the copy under the set's lock, so the two locks are never held at the same time.
 */
using System;
using System.Collections;
using System.Collections.Generic;



namespace Iesi.Collections.Generic
{
    /// <summary>
    /// Synchronized (thread-safe) ISet wrapper.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is intended for use with the following underlying ISet implementations: 
    /// <see cref="Iesi.Collections.HashedSet"/> and <see cref="Iesi.Collections.SortedSet"/>.
    /// </para>
    /// </remarks>
    [Serializable]
    public sealed class SynchronizedSet<T> : Set<T>
    {
        private ISet<T> mBasisSet;
        /// <summary>
        /// The lock object is taken from the basis set, so locking through this wrapper and locking
        /// the basis set's SyncRoot elsewhere exclude each other.
        /// </summary>
        private Object mSyncRoot;

        public SynchronizedSet(ISet<T> basisSet)
        {
            mBasisSet = basisSet;

            // The cast requires basisSet to implement non-generic ICollection; otherwise it throws
            // InvalidCastException here.
            mSyncRoot = ((ICollection)basisSet).SyncRoot;

            //Need to make sure the underlying set returned
            //a valid SyncRoot. All BCL implementations do
            //at time of writing, but just in case...
            if (mSyncRoot == null)
                throw new NullReferenceException("The Set you specified returned a null SyncRoot.");
        }

        public sealed override bool Add(T o)
        {
            lock (mSyncRoot)
                return mBasisSet.Add(o);
        }

        /// <summary>
        /// Taking a snapshot of c under c's own lock means this set's lock is never held while
        /// waiting for c's lock, so two wrappers adding to each other never take the two locks in
        /// opposite order. Duplicates in c collapse in the copy. ContainsAll, RemoveAll and
        /// RetainAll follow the same pattern. c must also implement ICollection.
        /// </summary>
        public sealed override bool AddAll(ICollection<T> c)
        {
            Set<T> sAdd;
            lock (((ICollection)c).SyncRoot)
                sAdd = new HashedSet<T>(c);

            lock (mSyncRoot)
                return mBasisSet.AddAll(sAdd);

        }

        public sealed override void Clear()
        {
            lock (mSyncRoot)
                mBasisSet.Clear();
        }

        public sealed override bool Contains(T o)
        {
            lock (mSyncRoot)
                return mBasisSet.Contains(o);
        }

        public sealed override bool ContainsAll(ICollection<T> c)
        {
            Set<T> sAdd;
            lock (((ICollection)c).SyncRoot)
                sAdd = new HashedSet<T>(c);

            lock (mSyncRoot)
                return mBasisSet.ContainsAll(sAdd);
        }

        public sealed override bool IsEmpty
        {
            get
            {
                lock (mSyncRoot)
                    return mBasisSet.IsEmpty;
            }
        }

        public sealed override bool Remove(T o)
        {
            lock (mSyncRoot)
                return mBasisSet.Remove(o);
        }

        public sealed override bool RemoveAll(ICollection<T> c)
        {
            Set<T> sAdd;
            lock (((ICollection)c).SyncRoot)
                sAdd = new HashedSet<T>(c);

            lock (mSyncRoot)
                return mBasisSet.RemoveAll(sAdd);
        }

        public sealed override bool RetainAll(ICollection<T> c)
        {
            Set<T> sAdd;
            lock (((ICollection)c).SyncRoot)
                sAdd = new HashedSet<T>(c);

            lock (mSyncRoot)
                return mBasisSet.RetainAll(sAdd);
        }

        public sealed override void CopyTo(T[] array, int index)
        {
            lock (mSyncRoot)
                mBasisSet.CopyTo(array, index);
        }

        public sealed override int Count
        {
            get
            {
                lock (mSyncRoot)
                    return mBasisSet.Count;
            }
        }

        /// <summary>
        /// Reports true for the wrapper, whose members lock mSyncRoot around each call to the basis
        /// set.
        /// </summary>
        public sealed override bool IsSynchronized
        {
            get { return true; }
        }

        public sealed override Object SyncRoot
        {
            get { return mSyncRoot; }
        }

        /// <summary>
        /// No lock is taken here; a caller that needs stable iteration locks SyncRoot around the
        /// whole loop.
        /// </summary>
        public sealed override IEnumerator<T> GetEnumerator()
        {
            return mBasisSet.GetEnumerator();
        }

        public override object Clone()
        {
            // The result is a generic SynchronizedSet over a clone of the basis set. That clone
            // must cast to ISet<T>.
            return new SynchronizedSet<T>((ISet<T>)mBasisSet.Clone());
        }

        public override bool IsReadOnly
        {
            get
            {
                lock (mSyncRoot)
                    return mBasisSet.IsReadOnly;
            }
        }

        /// <summary>
        /// Forwards the array-based copy to the basis set's non-generic ICollection.CopyTo under
        /// the same lock.
        /// </summary>
        protected override void NonGenericCopyTo(System.Array array, int index)
        {
            lock (mSyncRoot)
                ((ICollection)mBasisSet).CopyTo(array, index);
        }
    }
}
