/*
 * Exercises the ORM runtime through the Shop example. The tests cover building, updating and
 * dropping a schema from its ER model, saving and deleting orders with their lines, typed
 * criteria, and the two-sided order-line association. They also check how the three session types
 * share and close sessions, and that a failed save is rolled back. Most tests first make a fresh
 * folder and work in its bin/Debug, where the manager reads ../../ormmapping and keeps cricket.db.
 * The remaining tests check DDL text, ID generators, name quoting and type lookup without a
 * database.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using ERModel.Handler;
using ERToDB;
using NHibernate;
using NHibernate.Dialect;
using NUnit.Framework;
using Orm;
using Orm.Cfg;
using Orm.Criteria;
using Orm.Util;
using Ormtypemapper;
using OrmExample;

namespace Backend.Tests
{
    [TestFixture]
    public class OrmTests
    {
        private static string ModelFile
        {
            // This path is the checkout's own copy of the model, read in place by the DDL tests.
            get { return Path.Combine(Folders.Root, "Orm/example/ormmapping/Shop.erd.xml"); }
        }

        /// <summary>
        /// A fresh folder holding ormmapping/Shop.erd.xml, with bin/Debug below it as the working
        /// folder, where a manager reads the model (../../ormmapping) and keeps its database.
        /// </summary>
        private static string ShopFolder()
        {
            var dir = Folders.Fresh("Orm/example", "ormmapping/Shop.erd.xml");
            // Directory.CreateDirectory returns the new folder, and its full path becomes the
            // working folder. From there, ../../ormmapping reaches the copied model.
            System.Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(dir, "bin/Debug")).FullName;
            return dir;
        }

        private static ShopPersistentManager NewManager(PersistentManager.SessionType type)
        {
            // The fresh folder must be the working folder before the manager is built, so the
            // manager starts in it.
            ShopFolder();
            return new ShopPersistentManager(type);
        }

        private static ShopPersistentManager ManagerWithSchema(PersistentManager.SessionType type)
        {
            var manager = NewManager(type);
            ORMDatabaseInitiator.CreateSchema(manager);
            return manager;
        }

        private static string[] Objects(ShopPersistentManager manager)
        {
            // sqlite_master lists tables, indexes, views and triggers. Names starting with sqlite
            // are SQLite's own, and the sort by name lets tests compare whole arrays in order.
            return manager.GetSession().CreateSQLQuery("select name from sqlite_master where name not like 'sqlite%' order by name")
                .List<string>().ToArray();
        }

        private static Order SavedOrder(ShopPersistentManager manager)
        {
            var order = new Order { Customer = "Alice" };
            // Adding through Lines also sets each line's Order, so both lines are saved with their
            // owner.
            order.Lines.Add(new OrderLine { Product = "Tea", Quantity = 2 });
            order.Lines.Add(new OrderLine { Product = "Cake", Quantity = 5 });
            manager.SaveObject(order);
            // Disposing closes the shared session. Later GetSession calls open a new session,
            // which loads from the database instead of the first session's cache; order.ID keeps
            // the generated key.
            manager.DisposePersistentManager();
            return order;
        }

        [Test]
        public void SchemaIsCreatedUpdatedAndDroppedFromTheERModel()
        {
            var manager = ManagerWithSchema(PersistentManager.SessionType.APP_BASE);
            // In sorted order the index name comes first, because "I" sorts before "O".
            CollectionAssert.AreEqual(new[] { "IX_OrderLine_Product", "Order", "OrderLine" }, Objects(manager));

            // Drops one table behind the ORM's back so that UpdataSchema has a table to put back.
            manager.GetSession().CreateSQLQuery("drop table OrderLine").ExecuteUpdate();
            ORMDatabaseInitiator.UpdataSchema(manager);
            CollectionAssert.Contains(Objects(manager), "OrderLine");

            ORMDatabaseInitiator.DropSchema(manager);
            // After DropSchema not even the index is left.
            CollectionAssert.IsEmpty(Objects(manager));
        }

        [Test]
        public void AnObjectIsSavedLoadedAndDeleted()
        {
            var manager = ManagerWithSchema(PersistentManager.SessionType.APP_BASE);
            var order = SavedOrder(manager);

            var loaded = manager.GetSession().Get<Order>(order.ID);
            Assert.AreEqual("Alice", loaded.Customer);
            manager.DeleteObject(loaded);
            manager.DisposePersistentManager();

            Assert.IsNull(manager.GetSession().Get<Order>(order.ID));
            // Deleting the order left no line rows either.
            Assert.AreEqual(0, new OrderLineCriteria(manager.GetSession()).List().Count);
        }

        [Test]
        public void TypedCriteriaFilterAndOrderByListIndex()
        {
            var manager = ManagerWithSchema(PersistentManager.SessionType.APP_BASE);
            SavedOrder(manager);
            manager.SaveObject(new Order { Customer = "Bob" });

            var orders = new OrderCriteria(manager.GetSession());
            // Like("A%") keeps only customers whose name starts with A, so the second order drops
            // out.
            orders.Customer.Like("A%");
            var lines = new OrderLineCriteria(manager.GetSession());
            lines.Quantity.Gt(1);
            // Both lines pass Quantity > 1 (2 and 5). With false the lines come highest list index
            // first, so Cake (index 1) comes before Tea (index 0).
            lines.AddOrder(new OrderByListIndex(manager, typeof(Order), "ORM_Lines", false));
            var small = new OrderLineCriteria(manager.GetSession());
            // Only Cake's quantity of 5 passes Gt(2); Tea's 2 does not.
            small.Quantity.Gt(2);

            Assert.AreEqual("Alice", orders.List<Order>().Single().Customer);
            CollectionAssert.AreEqual(new[] { "Cake", "Tea" }, lines.List<OrderLine>().Select(l => l.Product).ToArray());
            Assert.AreEqual("Cake", small.List<OrderLine>().Single().Product);
        }

        [Test]
        public void TheAssociationIsKeptOnBothSides()
        {
            var order = new Order();
            var tea = new OrderLine { Product = "Tea" };

            // No session is involved yet. Add sets tea.Order, and Remove clears it and empties the
            // list.
            order.Lines.Add(tea);
            Assert.AreSame(order, tea.Order);
            Assert.IsTrue(order.Lines.Contains(tea));
            order.Lines.Remove(tea);
            Assert.IsNull(tea.Order);
            Assert.IsTrue(order.Lines.IsEmpty());

            var manager = ManagerWithSchema(PersistentManager.SessionType.APP_BASE);
            var saved = SavedOrder(manager);
            var loaded = manager.GetSession().Get<Order>(saved.ID);
            Assert.AreEqual(2, loaded.Lines.Size());
            // Within one session every loaded line points back to the same Order instance.
            Assert.IsTrue(loaded.ORM_Lines.All(l => l.Order == loaded));
        }

        [Test]
        public void AppBaseSharesOneSessionUntilDisposed()
        {
            var manager = NewManager(PersistentManager.SessionType.APP_BASE);
            var first = manager.GetSession();

            Assert.AreSame(first, manager.GetSession());
            // The session is also found in a HashSet, so its hashing and equality agree.
            Assert.IsTrue(new HashSet<PersistentSession> { first }.Contains(manager.GetSession()));
            PersistentSession other = null;
            // Under APP_BASE another thread gets the very same session.
            var thread = new Thread(() => other = manager.GetSession());
            thread.Start();
            thread.Join();
            Assert.AreSame(first, other);
            manager.DisposePersistentManager();
            Assert.IsFalse(first.IsOpen);
            // Once disposed, the closed session is dropped, and the next GetSession opens a new
            // one.
            Assert.AreNotSame(first, manager.GetSession());
        }

        [Test]
        public void ThreadBaseGivesEachThreadItsOwnSession()
        {
            // Under THREAD_BASE each thread keeps its own session, and repeated calls on one
            // thread return that thread's session.
            var manager = NewManager(PersistentManager.SessionType.THREAD_BASE);
            var mine = manager.GetSession();
            PersistentSession other = null;
            var thread = new Thread(() => other = manager.GetSession());
            thread.Start();
            thread.Join();

            Assert.AreSame(mine, manager.GetSession());
            Assert.AreNotSame(mine, other);
            // Disposing closes every thread's session, even the one opened on a thread that has
            // already ended.
            manager.DisposePersistentManager();
            Assert.IsFalse(mine.IsOpen);
            Assert.IsFalse(other.IsOpen);
        }

        [Test]
        public void UserDefinedGivesANewSessionEachCallAndClosesAfterSave()
        {
            var manager = ManagerWithSchema(PersistentManager.SessionType.USER_DEFINIED);
            var first = manager.GetSession();

            // Under USER_DEFINIED every call opens a new session.
            Assert.AreNotSame(first, manager.GetSession());
            manager.SaveObject(new Order { Customer = "Carol" });
            // A fresh session sees the saved order, so the save was committed.
            Assert.AreEqual(1, new OrderCriteria(manager.GetSession()).List().Count);
            manager.DisposePersistentManager();
            // Dispose also closes the session handed out by the first call.
            Assert.IsFalse(first.IsOpen);

            var sessions = new LastSession();
            manager.Interceptor = sessions;
            // Saving a plain string fails. The session the save opened, recorded through the
            // interceptor, is closed anyway.
            Assert.Catch(() => manager.SaveObject("no entity"));
            Assert.IsFalse(sessions.Session.IsOpen);
        }

        /// <summary>Keeps the session that was opened last.</summary>
        private class LastSession : EmptyInterceptor
        {
            public ISession Session;

            /// <summary>
            /// NHibernate calls SetSession when a session opens with this interceptor, so Session
            /// ends up holding the last session opened.
            /// </summary>
            public override void SetSession(ISession session)
            {
                Session = session;
            }
        }

        [Test]
        public void AFailedSaveOrDeleteIsRolledBackAndTheNextSaveCommits()
        {
            var manager = ManagerWithSchema(PersistentManager.SessionType.APP_BASE);

            // A failed save or delete is rolled back, so the saves after it still commit.
            // AreEquivalent below expects exactly the two valid orders, in any order.
            Assert.Catch(() => manager.SaveObject("no entity"));
            manager.SaveObject(new Order { Customer = "Eve" });
            Assert.Catch(() => manager.DeleteObject("no entity"));
            manager.SaveObject(new Order { Customer = "Fay" });
            manager.DisposePersistentManager();

            CollectionAssert.AreEquivalent(new[] { "Eve", "Fay" }, new OrderCriteria(manager.GetSession()).List<Order>().Select(o => o.Customer).ToArray());
        }

        [Test]
        public void EachManagerKeepsItsOwnSessionType()
        {
            var manager = ManagerWithSchema(PersistentManager.SessionType.APP_BASE);
            var shared = manager.GetSession();
            // Building a second manager with another session type must not change the first
            // manager. The first manager's shared session must stay open after its save.
            new ShopPersistentManager(PersistentManager.SessionType.USER_DEFINIED);

            manager.SaveObject(new Order { Customer = "Gus" });

            Assert.IsTrue(shared.IsOpen);
        }

        [Test]
        public void TheModelEmbeddedInTheManagersAssemblyIsFoundFirst()
        {
            // The folder holds no model file, so the schema can only come from the model embedded
            // in the assembly the manager names.
            Folders.Fresh("tests/bin/Debug");
            var manager = new ShopPersistentManager(PersistentManager.SessionType.APP_BASE);

            ORMDatabaseInitiator.CreateSchema(manager);

            CollectionAssert.AreEqual(new[] { "IX_OrderLine_Product", "Order", "OrderLine" }, Objects(manager));
        }

        /// <summary>A generated manager that passes the caller's connection setting on.</summary>
        private class ShopManagerWithSetting : PersistentManager
        {
            /// <summary>
            /// Hands the caller's setting to the base instead of null.
            /// </summary>
            public ShopManagerWithSetting(DotNetConnectionSetting setting) : base(setting, SessionType.APP_BASE)
            {
            }

            public override string GetProjectName()
            {
                return "Shop";
            }

            public override Assembly GetAssembly()
            {
                return typeof(ShopPersistentManager).Assembly;
            }
        }

        [Test]
        public void AnExportWithoutAScriptFileStillRuns()
        {
            Folders.Fresh("tests/bin/Debug");
            var properties = Properties("SQLiteDialect");
            properties["connection.driver_class"] = "NHibernate.Driver.MonoSqliteDriver, Stubs";
            // The driver and connection string point at export.db in the working folder. No script
            // file is named.
            properties["connection.connection_string"] = "Data Source=export.db;Version=3";

            new SQLExport(properties).Execute(new[] { "create table Tea (ID int)" }, true, true);

            // sqlite3 reads export.db from outside this process and finds the one table, so the
            // statement reached the file.
            Assert.AreEqual("Tea", Folders.Run("sqlite3", "export.db \"select name from sqlite_master\"").Trim());
        }

        /// <summary>How many of this process's open files are the given one.</summary>
        private static int OpenHandles(string file)
        {
            // Each line of ls -l on /proc/<pid>/fd ends with " -> " and the open file's path.
            // Matching " " plus the full path therefore counts this process's handles to that
            // file.
            var fds = Folders.Run("sh", "-c \"ls -l /proc/" + System.Diagnostics.Process.GetCurrentProcess().Id + "/fd\"");
            return fds.Split('\n').Count(l => l.EndsWith(" " + file));
        }

        [Test]
        public void UpdatingTheSchemaLeavesNoConnectionOpen()
        {
            var manager = ManagerWithSchema(PersistentManager.SessionType.APP_BASE);
            // Disposing first means the manager's own session does not count. The count must then
            // be the same before and after UpdataSchema.
            manager.DisposePersistentManager();
            var database = Path.GetFullPath("cricket.db");
            var before = OpenHandles(database);

            ORMDatabaseInitiator.UpdataSchema(manager);

            Assert.AreEqual(before, OpenHandles(database));
        }

        [Test]
        public void AConnectionSettingPutsTheDatabaseWhereItNames()
        {
            // The setting names own.db in the fresh folder in place of the configuration file's
            // connection.
            var file = Path.Combine(ShopFolder(), "own.db");
            var manager = new ShopManagerWithSetting(new DotNetConnectionSetting
            {
                ConnectionProvider = "NHibernate.Connection.DriverConnectionProvider",
                Dialect = "NHibernate.Dialect.SQLiteDialect",
                DriverClass = "NHibernate.Driver.MonoSqliteDriver, Stubs",
                ConnectionString = "Data Source=" + file + ";Version=3"
            });
            ORMDatabaseInitiator.CreateSchema(manager);
            manager.SaveObject(new Order { Customer = "Dora" });
            manager.DisposePersistentManager();

            // Order is bracketed in the query because it is a keyword. The row is read from own.db
            // by sqlite3, and cricket.db is never made.
            Assert.AreEqual("Dora", Folders.Run("sqlite3", file + " \"select Customer from [Order]\"").Trim());
            Assert.IsFalse(File.Exists("cricket.db"));
        }

        [Test]
        public void NativeGeneratorAndItsKeyFollowTheDialect()
        {
            // The "native" strategy becomes identity on SQL Server 2000, sequence on Oracle 9i and
            // hilo on the generic dialect.
            Assert.AreEqual("identity", DDLGeneratorUtil.GetIDGenerator("native", new MsSql2000Dialect(), true));
            Assert.AreEqual("sequence", DDLGeneratorUtil.GetIDGenerator("native", new Oracle9iDialect(), true));
            Assert.AreEqual("hilo", DDLGeneratorUtil.GetIDGenerator("native", new GenericDialect(), true));
            // With false as the third argument, native becomes assigned. A named strategy such as
            // increment passes through unchanged.
            Assert.AreEqual("assigned", DDLGeneratorUtil.GetIDGenerator("native", new MsSql2000Dialect(), false));
            Assert.AreEqual("increment", DDLGeneratorUtil.GetIDGenerator("increment", new MsSql2000Dialect(), true));

            // For a sequence on PostgreSQL, the spaces in "Order Line" become underscores. With
            // both flags false the name becomes lower-case order_line_id_seq; with both true the
            // case is kept, as in Order_Id_seq. The name is quoted either way.
            Assert.AreEqual("\"order_line_id_seq\"", DDLGeneratorUtil.GetIDGeneratorKey(null, "Order Line", "Id", "sequence", null, new PostgreSQLDialect(), false, false));
            Assert.AreEqual("\"Order_Id_seq\"", DDLGeneratorUtil.GetIDGeneratorKey(null, "Order", "Id", "sequence", null, new PostgreSQLDialect(), true, true));
            // seqhilo on Oracle gives the schema, a dot, then seq_ and the table name with
            // underscores.
            Assert.AreEqual("shop.seq_Order_Line", DDLGeneratorUtil.GetIDGeneratorKey("shop", "Order Line", "Id", "seqhilo", null, new Oracle9iDialect(), false, false));
            Assert.AreEqual("id_Order_Line", DDLGeneratorUtil.GetIDGeneratorKey(null, "Order Line", "Id", "hilo", null, new MySQLDialect(), false, false));
            // A given key wins over the derived one, and an identity column has no key at all, so
            // the call returns null.
            Assert.AreEqual("my_key", DDLGeneratorUtil.GetIDGeneratorKey(null, "Order", "Id", "hilo", "my_key", new MySQLDialect(), false, false));
            Assert.IsNull(DDLGeneratorUtil.GetIDGeneratorKey(null, "Order", "Id", "identity", null, new MsSql2000Dialect(), false, false));
        }

        [Test]
        public void NamesAreQuotedByTheModelsQuoteMode()
        {
            var auto = ERModel.ERModel.QUOTE_SQL_AUTO;
            // In auto mode a reserved word or a name with a space is quoted with the dialect's own
            // marks: brackets on SQL Server, backticks on MySQL. A plain name stays as it is.
            Assert.AreEqual("[Order]", DDLGeneratorUtil.QuoteName("Order", new MsSql2000Dialect(), auto));
            Assert.AreEqual("`Order Line`", DDLGeneratorUtil.QuoteName("Order Line", new MySQLDialect(), auto));
            Assert.AreEqual("Customer", DDLGeneratorUtil.QuoteName("Customer", new MsSql2000Dialect(), auto));
            // Mode YES always quotes, and mode NO never does, not even Order.
            Assert.AreEqual("\"Customer\"", DDLGeneratorUtil.QuoteName("Customer", new PostgreSQLDialect(), ERModel.ERModel.QUOTE_SQL_YES));
            Assert.AreEqual("Order", DDLGeneratorUtil.QuoteName("Order", new PostgreSQLDialect(), ERModel.ERModel.QUOTE_SQL_NO));
            // Only the table part of a qualified name is quoted; the schema stays bare.
            Assert.AreEqual("shop.[Order]", DDLGeneratorUtil.GetQualifiedName("shop", "Order", new MsSql2000Dialect(), auto));
        }

        private static Dictionary<string, string> Properties(string dialect)
        {
            // Only a dialect is set, which is enough for generating DDL without any connection.
            return new Dictionary<string, string> { { "dialect", "NHibernate.Dialect." + dialect } };
        }

        private static string[] Ddl(string dialect, ERModel.ERModel model = null)
        {
            // The model defaults to the checkout's Shop model, read in place.
            return new DDLGenerator().createSchema(model ?? new ERModelHandler().Load(ModelFile), Properties(dialect), null, false);
        }

        /// <summary>An ER model of the given elements, read from a file as the ORM reads one.</summary>
        private static ERModel.ERModel Model(string elements)
        {
            var file = Path.GetTempFileName();
            // The root element has no quoteSQLIdentifier attribute, so the model's quote mode is
            // auto.
            File.WriteAllText(file, "<Model>" + elements + "</Model>");
            return new ERModelHandler().Load(file);
        }

        private static string KeyEntity(string name, string generator)
        {
            // Type 9 is one that DBTypeUtil.isIntType accepts, so this builds an integer key
            // column with the given generator.
            return "<Entity name=\"" + name + "\"><Column name=\"ID\"><PrimaryKey>true</PrimaryKey><Type>9</Type><IDGenerator>"
                + generator + "</IDGenerator></Column></Entity>";
        }

        [Test]
        public void GeneratorObjectsFollowTheStrategy()
        {
            var model = Model(KeyEntity("Tea", "hilo") + KeyEntity("Cake", "seqhilo"));

            var create = Ddl("Oracle9iDialect", model);
            var drop = new DDLGenerator().DropSchema(model, Properties("Oracle9iDialect"), null, false);

            // hilo on Oracle makes a table id_Tea with a next_hi column seeded with 0. seqhilo
            // makes the sequence seq_Cake, and the drop script removes both objects.
            CollectionAssert.IsSubsetOf(new[] { "create table id_Tea ( next_hi NUMBER(10,0) )", "insert into id_Tea values ( 0 )", "create sequence seq_Cake start with 1 increment by 1" }, create);
            CollectionAssert.IsSubsetOf(new[] { "drop table id_Tea cascade constraints", "drop sequence seq_Cake" }, drop);
        }

        [Test]
        public void StatementsNameTheirTablesAndColumnsOnly()
        {
            var model = new ERModelHandler().Load(ModelFile);
            // Elements 0 and 1 are the Order and OrderLine entities, in file order.
            var order = (ERModel.EREntity)model.Elements[0];
            var line = (ERModel.EREntity)model.Elements[1];
            // A view placed among the table's elements must not change the table's create
            // statement.
            order.Elements.Insert(0, new ERModel.ERView(model));
            line.Schema = "shop";
            var trigger = Model("<Trigger name=\"audit\"><CreateStmt>CREATE TRIGGER audit AFTER INSERT ON orders FOR EACH ROW EXECUTE PROCEDURE log()</CreateStmt></Trigger>");

            Assert.AreEqual("create table [Order] (ID int IDENTITY NOT NULL, Customer varchar(50) null,  primary key (ID))", new TableDDLGenerator().generateCreateDDL(order, new MsSql2000Dialect()));
            // The index names the table with the schema set just above.
            Assert.AreEqual("CREATE INDEX IX_OrderLine_Product ON shop.OrderLine(Product)", new TableDDLGenerator().GenerateIndex(line, new MsSql2000Dialect(), "IX_OrderLine_Product"));
            // The first PostgreSQL statement drops the trigger on the table that the trigger's
            // create statement names.
            Assert.AreEqual("DROP TRIGGER IF EXISTS audit ON orders", Ddl("PostgreSQLDialect", trigger)[0]);
        }

        [Test]
        public void CreateScriptFollowsEachDialect()
        {
            var msSql = Ddl("MsSql2000Dialect");
            Assert.AreEqual("create table [Order] (ID int IDENTITY NOT NULL, Customer varchar(50) null,  primary key (ID))", msSql[0]);
            Assert.AreEqual("CREATE INDEX IX_OrderLine_Product ON OrderLine(Product)", msSql[2]);
            Assert.AreEqual("alter table OrderLine add constraint FK_OrderLine_Order foreign key (OrderID) references [Order] (ID)", msSql[3]);
            // Identity keys need no generator objects on SQL Server, so the whole script is four
            // statements.
            Assert.AreEqual(4, msSql.Length);

            var mySql = Ddl("MySQLDialect");
            Assert.AreEqual("create table `Order` (ID int(10) NOT NULL AUTO_INCREMENT, Customer varchar(50),  primary key (ID))", mySql[0]);
            // On MySQL the alter statement that adds the foreign key also adds an index on its
            // column.
            StringAssert.StartsWith("alter table OrderLine add index (OrderID), add constraint FK_OrderLine_Order", mySql[3]);

            var postgreSql = Ddl("PostgreSQLDialect");
            Assert.AreEqual("create table \"Order\" (ID int4 not null, Customer varchar(50),  primary key (ID))", postgreSql[0]);
            // On PostgreSQL each entity's key gets its own sequence.
            CollectionAssert.IsSubsetOf(new[] { "create sequence \"Order_id_seq\" start with 1 increment by 1", "create sequence \"orderline_id_seq\" start with 1 increment by 1" }, postgreSql);

            var oracle = Ddl("Oracle9iDialect");
            // Oracle uses number(10) and varchar2 here, and OrderLine is the second statement.
            Assert.AreEqual("create table OrderLine (ID number(10) not null, Product varchar2(50), Quantity number(10) not null, OrderID number(10), LineIndex number(10),  primary key (ID))", oracle[1]);
            CollectionAssert.IsSubsetOf(new[] { "create sequence seq_Order start with 1 increment by 1", "create sequence seq_OrderLine start with 1 increment by 1" }, oracle);
        }

        [Test]
        public void TypeRulesOfDBTypeUtil()
        {
            // 9 and 16 count as integer types, while 27 and 6 do not.
            Assert.IsTrue(DBTypeUtil.isIntType(9));
            Assert.IsTrue(DBTypeUtil.isIntType(16));
            Assert.IsFalse(DBTypeUtil.isIntType(27));
            Assert.IsFalse(DBTypeUtil.isIntType(6));
            Assert.AreEqual("Int32", DBTypeUtil.getDBTypeByJava("Integer", null).NHibernateType);
            // A Java type name plus an array suffix maps to an NHibernate type name, so byte with
            // [] becomes Byte[].
            Assert.AreEqual("Byte[]", DBTypeUtil.getDBTypeByJava("byte", "[]").NHibernateType);
            // An unknown type id gives null rather than throwing.
            Assert.IsNull(DBTypeUtil.getDBTypeByID(999));
        }
    }
}
