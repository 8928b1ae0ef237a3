CREATE TABLE IF NOT EXISTS zbflinfo_detail (
  ID smallint,
  ZBBH varchar(50),
  TableName varchar(50),
  LSJBDM smallint,
  LSJBMC varchar(50),
  biaoti1 varchar(200),
  biaoti2 varchar(200),
  biaoti3 varchar(200),
  shuoming varchar(500),
  biaoti2ex varchar(200),
  tablenameex varchar(50),
  IsZhuBiao smallint,
  GroupBH varchar(50),
  GroupName varchar(100)
);
