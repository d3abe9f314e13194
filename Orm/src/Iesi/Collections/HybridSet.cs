using System;
using System.Collections;
using System.Collections.Specialized;
using System.Security.Permissions;

namespace Iesi.Collections
{
	/// <summary>
	/// Backed by a HybridDictionary, which stays a list while small and switches to a hashtable as
	/// it grows. Element order is not guaranteed.
	/// </summary>
	[Serializable]
	public class HybridSet : DictionarySet
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="HybridSet"/> class that is
		/// empty and has the default comparer.
		/// </summary>
		public HybridSet()
		{
			this.InternalDictionary = new HybridDictionary();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HybridSet"/> class containing elements
		/// copied from the specified <see cref="ICollection"/> and using the default comparer.
		/// </summary>
		/// <param name="initialValues">The <see cref="ICollection"/> whose elements are copied to the new set.</param>
		public HybridSet( ICollection initialValues ) : this()
		{
			// Duplicates in initialValues collapse to one element.
			AddAll( initialValues );
		}
	}
}
