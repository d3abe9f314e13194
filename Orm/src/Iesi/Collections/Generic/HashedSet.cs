using System;
using System.Security.Permissions;
using System.Collections;
using System.Collections.Generic;


namespace Iesi.Collections.Generic
{
	/// <summary>
	/// Unordered set backed by a Dictionary. Elements need consistent Equals and GetHashCode, and a
	/// null element is rejected because Dictionary keys cannot be null.
	/// </summary>
	[Serializable]
	public class HashedSet<T> : DictionarySet<T>
	{

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="HashedSet&lt;T&gt;"/> class that is
		/// empty and has the default initial capacity and load factor.
		/// </summary>
		public HashedSet()
		{
			this.InternalDictionary = new Dictionary<T, object>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HashedSet&lt;T&gt;"/> class containing elements
		/// copied from the specified <see cref="ICollection&lt;T&gt;"/>, has the default initial
		/// capacity and load factor.
		/// </summary>
		/// <param name="initialValues">The <see cref="ICollection&lt;T&gt;"/> whose elements are copied to the new set.</param>
		public HashedSet( ICollection<T> initialValues ) : this()
		{
			// Duplicates in initialValues collapse to one element.
			AddAll( initialValues );
		}

		#endregion
	}
}
