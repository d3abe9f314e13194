/*
 * Builds an NHibernate ORDER BY fragment that sorts by the index columns of a mapped list property
 * rather than by the property itself. ToSqlString looks up the entity's class mapping through the
 * manager's configuration and finds the named property. It requires that property's value to be a
 * List mapping, then joins the list's index column names, each with the same direction.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Engine;
using NHibernate.SqlCommand;
using System.Text;
using System.Runtime.CompilerServices;


using NHibernate.Mapping;

namespace Orm.Criteria {
    /// <summary>
    /// A Order capable of sorting a list by an index column value.
    /// </summary>
    public class OrderByListIndex : Order {
        private PersistentManager _manager;
        private Type _entityClass;
        private String _propertyName;
        private bool _ascending;

        /// <summary>
        /// The base Order also receives the property name and direction, but ToSqlString reads the
        /// copies kept in these fields.
        /// </summary>
        public OrderByListIndex(PersistentManager aPersistentManager, Type aEntityClass, String aPropertyName, bool aAscending)
            : base(aPropertyName, aAscending) {
            _manager = aPersistentManager;
            _entityClass = aEntityClass;
            _propertyName = aPropertyName;
            _ascending = aAscending;
        }

        public override SqlString ToSqlString(ICriteria criteria, ICriteriaQuery criteriaQuery) {
            PersistentClass persistentClass = _manager.GetCfg.GetClassMapping(_entityClass);

            if (persistentClass == null) {
                throw new HibernateException("Invalid entity :" + _entityClass);
            }

            NHibernate.Mapping.Property property = persistentClass.GetProperty(_propertyName);
            if (property == null) {
                throw new HibernateException("Invalid property :" + _propertyName);
            }

            IValue value = property.Value;
            // Only a List mapping carries an index, so any other value, such as a set, fails here
            // with a HibernateException.
            if (!(value is List)) {
                throw new HibernateException("Property not a list");
            }
            List list = (List)value;

            StringBuilder fragment = new StringBuilder();
            bool start = true;
            // For index columns idx_a and idx_b with descending order, this loop yields "idx_a
            // desc, idx_b desc", and the first column gets no leading separator.
            foreach (ISelectable col in list.Index.ColumnIterator) {
                if (start) {
                    start = false;
                } else {
                    fragment.Append(", ");
                }

                Column column = (Column)col;
                fragment.Append(column.Name);

                fragment.Append(_ascending ? " asc" : " desc");
            }
            return new SqlString(fragment.ToString());
        }
    }
}
