/*
 * Stores newValue under key in a Hashtable, returning the old value or null.
 */
using System;
using System.Collections;

public class SupportClass
{
	public static Object PutElement(Hashtable hashTable, Object key, Object newValue)
	{
		Object element = hashTable[key];
		hashTable[key] = newValue;
		return element;
	}
}
