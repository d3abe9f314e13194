/*
 * Describes one entity of an ER model. It holds an ordered list of elements and named unique keys
 * and indexes, each a growing list of column names. It also holds named check-constraint texts and
 * a few optional strings. Columns are found by a linear name search over the elements, and keys
 * and indexes gain one column per add call.
 */
namespace ERModel
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	public class EREntity : ERElement
	{
		private IList<ERElement> _elements;
		/// <summary>
		/// Maps a unique-key name to an ArrayList of column names, created on the first
		/// addUniqueKey for that name.
		/// </summary>
		private IDictionary _uniqueKeys;
		/// <summary>
		/// Maps a constraint name to its constraint text, one text per name.
		/// </summary>
		private IDictionary _checkConstraints;
		private IDictionary _indexes;
		private string _pkConstraintName;
		private string _comment;
		private string _schema;
		private string _extraDDLClause;

		public EREntity(ERModel model) : base(model)
		{
			_elements = new List<ERElement>();
			_uniqueKeys = new Hashtable();
			_indexes = new Hashtable();
			_checkConstraints= new Hashtable();
		}

		public void AddElement(ERElement element)
		{
			_elements.Add(element);
		}

		public IList<ERElement> Elements
		{
			get { return _elements; }
		}

		public IEnumerator<ERElement> GetElementsEnumerator()
		{
			return _elements.GetEnumerator();
		}

		/// <summary>
		/// Scans the elements in insertion order, skipping any element that is not an ERColumn, and
		/// returns the first column whose name matches exactly and case-sensitively, or null when
		/// none does.
		/// </summary>
		public ERColumn GetColumnByName(string columnName)
		{
			ERColumn column = null;
			foreach (ERElement element in _elements)
			{
				if (element is ERColumn)
				{
					if (element.GetName().Equals(columnName))
					{
						column = element as ERColumn;
						break;
					}
				}
			}
			return column;
		}

		/// <summary>
		/// A Hashtable enumerates its keys in no defined order, so key names do not come back in
		/// the order they were added.
		/// </summary>
		public IEnumerator uniqueKeysEnumerator()
		{
			return _uniqueKeys.Keys.GetEnumerator();
		}

		/// <summary>
		/// An unknown key gives null rather than an empty enumerator, so callers must test the
		/// result before iterating.
		/// </summary>
		public IEnumerator UniqueKeyColumnsEnumerator(string uniqueKey)
		{
			object o = _uniqueKeys[uniqueKey];
			if (o != null)
			{
				return ((IList)o).GetEnumerator();
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Column order is kept as added, and repeats are not filtered: adding "a" then "b" under
		/// "uk1" gives uk1 → [a, b].
		/// </summary>
		public void addUniqueKey(string uniqueKey, string column)
		{
			IList columns = _uniqueKeys[uniqueKey] as IList;
			if (columns == null)
			{
				columns = new ArrayList();
				_uniqueKeys.Add(uniqueKey, columns);
			}
			columns.Add(column);
		}

		public IEnumerator CheckConstraintKeysEnumerator()
		{
			return _checkConstraints.Keys.GetEnumerator();
		}

		/// <summary>
		/// Hashtable.Add throws ArgumentException if a constraint with this name already exists.
		/// </summary>
		public void AddCheckConstraint(string name, string constraint)
		{
			_checkConstraints.Add(name, constraint);
		}
		
		/// <summary>
		/// Returns null for a name that was never added.
		/// </summary>
		public string GetCheckConstraints(string constraint)
		{
			return (string) _checkConstraints[constraint];
		}

		public void addIndex(string indexKey, string column)
		{
			IList columns = _indexes[indexKey] as IList;
			if (columns == null)
			{
				columns = new ArrayList();
				_indexes.Add(indexKey, columns);
			}
			columns.Add(column);
		}

		public IEnumerator indexKeysEnumerator()
		{
			return _indexes.Keys.GetEnumerator();
		}

		public IEnumerator indexKeyColumnsEnumerator(string indexKey)
		{
			object o = _indexes[indexKey];
			if (o != null)
			{
				return ((IList)o).GetEnumerator();
			}
			else
			{
				return null;
			}
		}

		public string PKConstraintName
		{
			get { return _pkConstraintName; }
			set { _pkConstraintName = value; }
		}

		public string Comment
		{
			get { return _comment; }
			set { _comment = value; }
		}

		public string Schema
		{
			get 
			{
				// An empty string is folded into null, so callers need to test only for null.
				if (_schema != null && _schema.Length == 0)
				{
					return null;
				}
				return _schema; 
			}
			set { _schema = value; }
		}

		public string ExtraDDLClause
		{
			get
			{
				// The same empty-to-null folding as Schema applies here.
				if (_extraDDLClause != null && _extraDDLClause.Length == 0)
				{
					return null;
				}
				return _extraDDLClause;
			}
			set { _extraDDLClause = value; }
		}
	}
}
