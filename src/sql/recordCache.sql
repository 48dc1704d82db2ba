-- The log database: alarm messages stored by Cdata.insertlog.
CREATE TABLE log (id INTEGER PRIMARY KEY AUTOINCREMENT, Message varchar(100), Mdate datetime DEFAULT (datetime('now','localtime')));
