-- Customer rows for NHibernate.Sample.Output (009): nothing in the project adds customers.
CREATE TABLE IF NOT EXISTS Customers (CustomerID TEXT PRIMARY KEY);
INSERT OR IGNORE INTO Customers (CustomerID) VALUES ('ALFKI'), ('ANATR'), ('BERGS');
