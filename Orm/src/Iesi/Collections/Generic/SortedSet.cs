using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;

namespace Iesi.Collections.Generic
{
	[Serializable]
	public class SortedSet<T> : DictionarySet<T>
	{
		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="SortedSet&lt;T&gt;"/> class that is
		/// empty and uses the default comparer.
		/// </summary>
		public SortedSet()
		{
			// The default constructor uses a SortedDictionary, while the comparer constructor uses
			// a SortedList. Both keep elements in order, but SortedList insertion shifts entries
			// and costs O(n), against O(log n) here.
			InternalDictionary = new SortedDictionary<T, object>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SortedSet&lt;T&gt;"/> class that is
		/// empty and has the specified <see cref="IComparer&lt;T&gt;"/> implementation.
		/// </summary>
		/// <param name="comparer">The <see cref="IComparer&lt;T&gt;"/> implementation to use when comparing elements, or <see langword="null"/> to use the default <see cref="IComparer&lt;T&gt;"/> implementation.</param>
		public SortedSet( IComparer<T> comparer )
		{
			// Elements that the comparer reports as equal are treated as the same element.
			InternalDictionary = new SortedList<T, object>( comparer );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SortedSet&lt;T&gt;"/> class containing elements
		/// copied from the specified <see cref="ICollection&lt;T&gt;"/> and using the default comparer.
		/// </summary>
		/// <param name="initialValues">The <see cref="ICollection&lt;T&gt;"/> whose elements are copied to the new set.</param>
		public SortedSet( ICollection<T> initialValues )
			: this()
		{
			AddAll( initialValues );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SortedSet&lt;T&gt;"/> class containing elements
		/// copied from the specified <see cref="ICollection"/> and using the default comparer.
		/// </summary>
		/// <param name="initialValues">The <see cref="ICollection"/> whose elements are copied to the new set.</param>
		public SortedSet( ICollection initialValues )
			: this()
		{
			((Iesi.Collections.ISet)this).AddAll( initialValues );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SortedSet&lt;T&gt;"/> class containing elements
		/// copied from the specified <see cref="ICollection&lt;T&gt;"/> and using the specified
		/// <see cref="IComparer&lt;T&gt;"/> implementation.
		/// </summary>
		/// <param name="initialValues">The <see cref="ICollection&lt;T&gt;"/> whose elements are copied to the new set.</param>
		/// <param name="comparer">The <see cref="IComparer&lt;T&gt;"/> implementation to use when comparing elements, or <see langword="null"/> to use the default <see cref="IComparer&lt;T&gt;"/> implementation.</param>
		public SortedSet( ICollection<T> initialValues, IComparer<T> comparer )
			: this( comparer )
		{
			// Through this(comparer), initial values are ordered by the given comparer in a
			// SortedList, and values it reports equal keep only one copy.
			AddAll( initialValues );
		}

		#endregion
	}
}
