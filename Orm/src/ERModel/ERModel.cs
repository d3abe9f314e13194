/*
 * Holds the elements of one ER model in the order they were added, together with the identifier
 * quote mode that DDL generation reads through getQuoteSQLIdentifier. Entities are found by a
 * linear search on name, and columns by an "entity.column" name that is split at its first dot.
 */
using System;
using System.Collections;

namespace ERModel
{
	/// <summary>
	/// this class represents one ER object
	/// </summary>
	public class ERModel
	{
		public const int QUOTE_SQL_AUTO = 1;
        public const int QUOTE_SQL_YES = 2;
        public const int QUOTE_SQL_NO = 3;

		/// <summary>
		/// Starts at 0, which matches none of the QUOTE_SQL constants until a value is set.
		/// </summary>
		private int _quoteSQLIdentifier;

		private IList _elements;


        public ERModel()
		{
			_elements=new ArrayList();
		}

		public void setQuoteSQLIdentifier(int value)
		{
			_quoteSQLIdentifier = value;
		}
        public int getQuoteSQLIdentifier()
		{
			return _quoteSQLIdentifier;
		}

		public IList Elements
		{
			get { return _elements; }
		}

		public void addElement(ERElement element){
			_elements.Add(element);
		}

		public EREntity getEntityByName(String entityName)
		{
			EREntity entity=null;
			foreach(ERElement element in _elements)
			{
				// The search stops at the first element with this name. If that element is not an
				// EREntity, the 'as' cast gives null and null is returned.
				if(element.GetName().Equals(entityName))
				{
					entity=element as EREntity;
					break;
				}
			}
			return entity;
		}

		public ERColumn GetColumnByFullName(string columnFullName)
		{
			ERColumn column = null;
			int dotIndex = columnFullName.IndexOf('.');
			// For "orders.id" this looks up entity "orders" and then column "id". "a.b.c" gives
			// entity "a" and column "b.c". A name with no dot, or one that starts with a dot,
			// returns null.
			if (dotIndex > 0)
			{
				EREntity entity = getEntityByName(columnFullName.Substring(0, dotIndex));
				if (entity != null)
				{
					column = entity.GetColumnByName(columnFullName.Substring(dotIndex + 1));
				}
			}
			return column;
		}
	}
}
