CREATE TABLE IF NOT EXISTS fxbinfo (
  ID int NOT NULL, FXBBH varchar(50), TableName varchar(50), lsjbdm varchar(20), lsjbmc varchar(50),
  BIAOTI1 varchar(200), BIAOTI2 varchar(200), BIAOTI3 varchar(200), FXBDESC varchar(500), TableNameEX varchar(50),
  IsZhuBiao smallint, PRIMARY KEY (ID));
