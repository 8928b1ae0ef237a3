-- The account sets (帐套) and their yearly databases, in the account database (SqlHelper.DBAccountName),
-- as MySqlDALAccount and MySqlDALAccountdbs read and write them. (AccountID, Year) is the key that
-- InsertOrUpdate's ON DUPLICATE KEY relies on. The 2015 layer (013) inserts a set without AccountID and
-- reads the server's id back (@@identity).
CREATE TABLE IF NOT EXISTS accountinfo (
  AccountID int NOT NULL AUTO_INCREMENT, Name varchar(50), Password varchar(50), Type smallint,
  DQDM varchar(9), DQMC varchar(100), DWDM varchar(11), DWMC varchar(150), UpdateTime datetime,
  PRIMARY KEY (AccountID));
CREATE TABLE IF NOT EXISTS accountinfodbs (
  AccountID int NOT NULL, Year int NOT NULL, DBName varchar(64), Selected smallint,
  PRIMARY KEY (AccountID, Year));
