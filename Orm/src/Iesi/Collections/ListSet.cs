/*
 * A set whose storage is a ListDictionary, searched linearly. The copying constructor chains to
 * this() so the storage exists before AddAll runs.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace Iesi.Collections
{
	/// <summary>
	/// Summary description for ListSet.
	/// </summary>
	[Serializable]
	public class ListSet : DictionarySet
	{
		public ListSet() : base()
		{
			this.InternalDictionary = new ListDictionary();
		}

		public ListSet(
			ICollection initialValues) : this()
		{
			this.AddAll(initialValues);
		}
	}
}
