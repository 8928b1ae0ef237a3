CREATE TABLE IF NOT EXISTS glbflinfo (
  ID smallint NOT NULL, ZBBH varchar(50), TableNameG varchar(50), LSJBDM smallint, LSJBMC varchar(50),
  biaoti1 varchar(200), biaoti2 varchar(200), biaoti3 varchar(200), shuoming varchar(500), TableName varchar(50),
  biaoti2ex varchar(200), IsZhuBiao smallint, PRIMARY KEY (ID));
