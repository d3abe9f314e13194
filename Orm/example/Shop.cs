// The caller's part of the ORM runtime (020) for a small shop, as an application generated for the
// ORM runtime holds it: its persistent manager, persistent classes, their adapters, an ORM collection that keeps
// both sides of the order-line association, and criteria classes with one typed expression a property.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using NHibernate;
using Orm;
using Orm.Criteria;
using Orm.Util;

namespace OrmExample
{
    /// <summary>
    /// Passes null as the connection setting, so no caller setting is put over the configuration
    /// file's. The session type sets how GetSession shares sessions: one for all threads, one per
    /// thread, or a new one per call, as OrmTests shows.
    /// </summary>
    public class ShopPersistentManager : PersistentManager
    {
        public ShopPersistentManager(SessionType sessionType) : base(null, sessionType)
        {
        }

        public override string GetProjectName()
        {
            return "Shop";
        }

        public override Assembly GetAssembly()
        {
            // The assembly returned here is searched for the ER model. OrmTests builds the schema
            // from a working folder that holds no model file, so the model must come from this
            // assembly.
            return typeof(ShopPersistentManager).Assembly;
        }
    }

    public class Order
    {
        public virtual int ID { get; set; }
        public virtual string Customer { get; set; }
        /// <summary>
        /// This is the list the ORM persists. It starts as an empty list so that a new, unsaved
        /// Order can take lines at once.
        /// </summary>
        public virtual IList<OrderLine> ORM_Lines { get; set; } = new List<OrderLine>();

        public virtual OrderLineCollection Lines
        {
            // Each get wraps the order in a new collection object that holds no lines of its own.
            // All state lives in ORM_Lines and in each line's Order, so every wrapper sees the
            // same lines.
            get { return new OrderLineCollection(this); }
        }
    }

    public class OrderLine
    {
        public virtual int ID { get; set; }
        public virtual string Product { get; set; }
        public virtual int Quantity { get; set; }
        public virtual Order Order { get; set; }
    }

    public class OrderAdapter : AbstractORMAdapter
    {
        private readonly Order _order;

        public OrderAdapter(Order order)
        {
            _order = order;
        }

        public override IList GetCollection(int key)
        {
            // Only KEY_LINES is answered. Any other key gets null.
            return key == ORMBaseConstants.KEY_LINES ? (IList)_order.ORM_Lines : null;
        }
    }

    public class OrderLineAdapter : AbstractORMAdapter
    {
        private readonly OrderLine _line;

        public OrderLineAdapter(OrderLine line)
        {
            _line = line;
        }

        public override void SetOwner(object owner, int key)
        {
            // Any key other than KEY_AORDER is ignored. Casting a null owner gives null, so a null
            // owner clears the back reference; OrmTests sees the line's Order become null after
            // Remove.
            if (key == ORMBaseConstants.KEY_AORDER)
            {
                _line.Order = (Order)owner;
            }
        }
    }

    public class OrderLineCollection : ORMCollection
    {
        /// <summary>
        /// Binds the owner's ORM_Lines, reached through KEY_LINES, to each line's Order, set
        /// through KEY_AORDER, as a one-to-many association.
        /// </summary>
        public OrderLineCollection(Order owner)
            : base(owner, new OrderAdapter(owner), ORMBaseConstants.KEY_LINES, ORMBaseConstants.KEY_AORDER, true, ORMBaseConstants.KEY_MUL_ONE_TO_MANY)
        {
        }

        public void Add(OrderLine line)
        {
            // A new adapter wraps the given line so the base collection can set that line's Order
            // as well as adding it to the list.
            Add(line, new OrderLineAdapter(line));
        }

        public void Remove(OrderLine line)
        {
            Remove(line, new OrderLineAdapter(line));
        }

        public bool Contains(OrderLine line)
        {
            return base.Contains(line);
        }
    }

    public class OrderCriteria : AbstractORMCriteria
    {
        /// <summary>
        /// Each expression is bound to this object's criteria under a property name. Calling Like
        /// or Gt on it adds a restriction to that criteria, so List returns only rows that meet
        /// every restriction added.
        /// </summary>
        public readonly Int32Expression ID;
        public readonly StringExpression Customer;

        /// <summary>
        /// Creates the one criteria for Order that the private constructor then shares with both
        /// expressions.
        /// </summary>
        public OrderCriteria(PersistentSession session) : this(session.CreateCriteria(typeof(Order)))
        {
        }

        private OrderCriteria(ICriteria criteria) : base(criteria)
        {
            ID = new Int32Expression("ID", criteria);
            Customer = new StringExpression("Customer", criteria);
        }
    }

    public class OrderLineCriteria : AbstractORMCriteria
    {
        public readonly StringExpression Product;
        public readonly Int32Expression Quantity;

        public OrderLineCriteria(PersistentSession session) : this(session.CreateCriteria(typeof(OrderLine)))
        {
        }

        private OrderLineCriteria(ICriteria criteria) : base(criteria)
        {
            Product = new StringExpression("Product", criteria);
            Quantity = new Int32Expression("Quantity", criteria);
        }
    }
}
