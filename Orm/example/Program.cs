// Example caller of the ORM runtime (020): creates the shop's schema from its ER model, saves an
// order with two lines, reads them back through typed criteria, deletes an order, updates and drops
// the schema.
using System;
using Orm;
using Orm.Criteria;

namespace OrmExample
{
    public static class Program
    {
        public static void Main()
        {
            var manager = new ShopPersistentManager(PersistentManager.SessionType.APP_BASE);
            // The schema is created before any save, because the saves below write to its tables.
            ORMDatabaseInitiator.CreateSchema(manager);
            Console.WriteLine("Schema created from ormmapping/Shop.erd.xml");

            var order = new Order { Customer = "Alice" };
            var tea = new OrderLine { Product = "Tea", Quantity = 2 };
            order.Lines.Add(tea);
            order.Lines.Add(new OrderLine { Product = "Cake", Quantity = 5 });
            // Bob's order has no lines. It is the one deleted later, and it falls outside the "A%"
            // filter below.
            var other = new Order { Customer = "Bob" };
            manager.SaveObject(order);
            manager.SaveObject(other);
            Console.WriteLine("Saved order " + order.ID + " with " + order.Lines.Size() + " lines; Tea's order is " + tea.Order.ID);
            manager.DisposePersistentManager();

            var orders = new OrderCriteria(manager.GetSession());
            // Like takes an SQL pattern in which % matches any run of characters, so "A%" keeps
            // Alice's order and skips Bob's.
            orders.Customer.Like("A%");
            foreach (Order found in orders.List<Order>())
            {
                Console.WriteLine("Order " + found.ID + " of " + found.Customer + " has " + found.Lines.Size() + " lines");
            }
            var lines = new OrderLineCriteria(manager.GetSession());
            // Gt(1) keeps quantities above 1, so Tea (2) and Cake (5) both qualify.
            lines.Quantity.Gt(1);
            lines.AddOrder(new OrderByListIndex(manager, typeof(Order), "ORM_Lines", false));
            foreach (OrderLine line in lines.List<OrderLine>())
            {
                Console.WriteLine("Line " + line.Product + " x" + line.Quantity + " of order " + line.Order.ID);
            }

            // The order is loaded again through the current session by the ID it received when
            // saved, and that loaded instance is the one passed to DeleteObject.
            manager.DeleteObject(manager.GetSession().Get<Order>(other.ID));
            // A criteria with no restrictions counts every order that remains after the delete.
            Console.WriteLine("Deleted order " + other.ID + "; orders left: " + new OrderCriteria(manager.GetSession()).List().Count);
            manager.DisposePersistentManager();

            // The schema is dropped last, after all reads and the delete have run.
            ORMDatabaseInitiator.UpdataSchema(manager);
            Console.WriteLine("Schema updated");
            ORMDatabaseInitiator.DropSchema(manager);
            Console.WriteLine("Schema dropped");
        }
    }
}
