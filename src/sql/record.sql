-- One record database: a table of readings per channel; Cdata.addnv puts channel n into cha(n%8).
CREATE TABLE cha0 (id INTEGER PRIMARY KEY AUTOINCREMENT, pv varchar(20), addr int, channel int, MeterId int, pvdate datetime DEFAULT (datetime('now','localtime')));
CREATE TABLE cha1 (id INTEGER PRIMARY KEY AUTOINCREMENT, pv varchar(20), addr int, channel int, MeterId int, pvdate datetime DEFAULT (datetime('now','localtime')));
CREATE TABLE cha2 (id INTEGER PRIMARY KEY AUTOINCREMENT, pv varchar(20), addr int, channel int, MeterId int, pvdate datetime DEFAULT (datetime('now','localtime')));
CREATE TABLE cha3 (id INTEGER PRIMARY KEY AUTOINCREMENT, pv varchar(20), addr int, channel int, MeterId int, pvdate datetime DEFAULT (datetime('now','localtime')));
CREATE TABLE cha4 (id INTEGER PRIMARY KEY AUTOINCREMENT, pv varchar(20), addr int, channel int, MeterId int, pvdate datetime DEFAULT (datetime('now','localtime')));
CREATE TABLE cha5 (id INTEGER PRIMARY KEY AUTOINCREMENT, pv varchar(20), addr int, channel int, MeterId int, pvdate datetime DEFAULT (datetime('now','localtime')));
CREATE TABLE cha6 (id INTEGER PRIMARY KEY AUTOINCREMENT, pv varchar(20), addr int, channel int, MeterId int, pvdate datetime DEFAULT (datetime('now','localtime')));
CREATE TABLE cha7 (id INTEGER PRIMARY KEY AUTOINCREMENT, pv varchar(20), addr int, channel int, MeterId int, pvdate datetime DEFAULT (datetime('now','localtime')));
