-- The 2015 code database (013's SqlHelper.DBCodeName) on MySQL, run after 013's data.db3.sql (its regions, schools
-- and code tables): the app variables the code import sets (rootdqdm), and SchoolID numbered by the server as SQLite
-- numbers an INTEGER PRIMARY KEY (the import's inserts name no SchoolID).
CREATE TABLE IF NOT EXISTS appvar (KeyName varchar(50) NOT NULL, Value varchar(500), PRIMARY KEY (KeyName));
ALTER TABLE schoolinfo MODIFY SchoolID INTEGER NOT NULL AUTO_INCREMENT;
