using System;
using System.Collections;


namespace Iesi.Collections
{

	/// <summary>
	/// Set kept in sort order through an inner SortedList; elements need an ordering from their own
	/// comparison or from the given comparer.
	/// </summary>
	[Serializable]
	public class SortedSet: DictionarySet
	{

		/// <summary>
		/// Constructs an empty sorted set. All elements must
        /// be comparable by the implementor of IComparer.
		/// </summary>
		public SortedSet() 
		{
			this.InternalDictionary = new System.Collections.SortedList();
		}

		/// <summary>
		/// Constructs an empty sorted set.  All elements must
        /// be comparable by the provided comparer.
		/// </summary>
		/// <param name="comparer">
		/// <see cref="System.Collections.IComparer" />
		/// </param>
		public SortedSet(IComparer comparer)
		{			
			// A null comparer makes SortedList use each element's own IComparable.
			this.InternalDictionary = new System.Collections.SortedList( comparer );
		}

		/// <summary>
		/// Constructs a sorted set containing all of the values in
		/// <paramref name="initialValues" />.  All elements must
        /// be comparable by the implementor of IComparer.
		/// </summary>
		/// <param name="initialValues">
		/// Set of values to initialize the set with.
		/// </param>
		public SortedSet(ICollection initialValues) : this()
		{
			// Runs after the empty SortedList exists, so every value is sorted as it is added.
			AddAll(initialValues);
		}

		/// <summary>
		/// Constructs a sorted set containing all of the values in
		/// <paramref name="initialValues" />.  All elements must
        /// be comparable by the provided comparer.
		/// </summary>
		/// <param name="initialValues">
		/// Set of values to initialize the set with.
		/// </param>
		/// <param name="comparer">
		/// <see cref="System.Collections.IComparer" />
		/// </param>
		public SortedSet(ICollection initialValues, IComparer comparer) : this(comparer)
		{
			AddAll(initialValues);
		}
	}
}
