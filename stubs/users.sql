-- The Users row that 017's NHibernateStudy updates (UserId 7).
CREATE TABLE IF NOT EXISTS Users (UserId INTEGER PRIMARY KEY, Name TEXT);
INSERT OR IGNORE INTO Users (UserId, Name) VALUES (7, 'Lisi');
