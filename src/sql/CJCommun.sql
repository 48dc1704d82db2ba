-- Users and the meters' parameter menus. Upass is the salted hash of the password as Cdata.SaltedPass makes it (admin).
CREATE TABLE userdb (id INTEGER PRIMARY KEY AUTOINCREMENT, Uname varchar(20), Upass varchar(32));
INSERT INTO userdb (Uname, Upass) VALUES ('admin', 'gm/AuzMxWDkKSiUJ7NzaQ8HnGv6qu4/U');
-- ParaMenu_Cmd16H: the register (0x00:n) of the parameter; ParamType above 0: a set value the user may change.
CREATE TABLE METERTYPE_11 (id INTEGER PRIMARY KEY AUTOINCREMENT, ParaMenu_Name varchar(20), ParaMenu_Cmd16H int, ParamType int);
INSERT INTO METERTYPE_11 (ParaMenu_Name, ParaMenu_Cmd16H, ParamType) VALUES ('SV', 0, 1), ('AL1', 1, 1), ('AL2', 2, 1), ('HY', 3, 0), ('P', 4, 0), ('I', 5, 0), ('D', 6, 0), ('PB', 7, 0);
CREATE TABLE METERTYPE_16 (id INTEGER PRIMARY KEY AUTOINCREMENT, ParaMenu_Name varchar(20), ParaMenu_Cmd16H int, ParamType int);
INSERT INTO METERTYPE_16 (ParaMenu_Name, ParaMenu_Cmd16H, ParamType) VALUES ('SV', 0, 1), ('AL1', 1, 1), ('AL2', 2, 1);
CREATE TABLE METERTYPE_51 (id INTEGER PRIMARY KEY AUTOINCREMENT, ParaMenu_Name varchar(20), ParaMenu_Cmd16H int, ParamType int);
INSERT INTO METERTYPE_51 (ParaMenu_Name, ParaMenu_Cmd16H, ParamType) VALUES ('SV', 0, 1), ('AL1', 1, 1);
