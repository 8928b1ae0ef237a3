-- The 2016/2017 code database (028's and 003's SqlHelper.DBCodeName) on MySQL, run after 028's sql/data.sql: the app
-- variables the code import sets (rootdqdm), and the two school columns an import of the 2017 window writes
-- (CodeImportHelper's 2017 columns).
CREATE TABLE IF NOT EXISTS appvar (KeyName varchar(50) NOT NULL, Value varchar(500), PRIMARY KEY (KeyName));
ALTER TABLE schoolinfo ADD XXJGXZLBM varchar(2), ADD XXJGXZLBMMC varchar(50);
