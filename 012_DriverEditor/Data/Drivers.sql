-- The driver database (Data\Drivers.s3db beside the program), made from this script on first
-- start: the tables the editor reads, with the lists its views offer.
CREATE TABLE IF NOT EXISTS DB_Version (version TEXT NOT NULL);
INSERT INTO DB_Version (version) VALUES ('1');

CREATE TABLE IF NOT EXISTS DWAPIS (api TEXT NOT NULL, tooltip TEXT, helpstring TEXT, calltip TEXT);

CREATE TABLE IF NOT EXISTS Proxy_Types (idx INTEGER PRIMARY KEY, name TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS IRName_Types (idx INTEGER PRIMARY KEY, name TEXT NOT NULL, description TEXT, luacommand TEXT NOT NULL DEFAULT 'False', luanotify TEXT NOT NULL DEFAULT 'False');
CREATE TABLE IF NOT EXISTS Proxy_IRName_Lookup (proxytype_idx INTEGER NOT NULL, irnamestype_idx INTEGER NOT NULL);

CREATE TABLE IF NOT EXISTS ComposerCategories_Types (category TEXT NOT NULL);
INSERT INTO ComposerCategories_Types (category) VALUES ('Audio/Video');
INSERT INTO ComposerCategories_Types (category) VALUES ('Lights');
INSERT INTO ComposerCategories_Types (category) VALUES ('Comfort');
INSERT INTO ComposerCategories_Types (category) VALUES ('Security');
INSERT INTO ComposerCategories_Types (category) VALUES ('Others');

CREATE TABLE IF NOT EXISTS NavigatorCategories_Types (name TEXT NOT NULL);
INSERT INTO NavigatorCategories_Types (name) VALUES ('Watch');
INSERT INTO NavigatorCategories_Types (name) VALUES ('Listen');
INSERT INTO NavigatorCategories_Types (name) VALUES ('Lights');
INSERT INTO NavigatorCategories_Types (name) VALUES ('Comfort');
INSERT INTO NavigatorCategories_Types (name) VALUES ('Security');

CREATE TABLE IF NOT EXISTS RFConnection_Types (name TEXT NOT NULL, value TEXT NOT NULL);
INSERT INTO RFConnection_Types (name, value) VALUES ('ZigBee', 'zigbee');
INSERT INTO RFConnection_Types (name, value) VALUES ('Infrared', 'ir');
