CREATE TABLE IF NOT EXISTS regionfeitongji (
  RegionID int, DQDM varchar(9) NOT NULL, DQMC varchar(100), DQMCSZM varchar(50),
  XZQH varchar(20), JJSX varchar(20), GMLQ varchar(20), BJSX varchar(20), SXMZ varchar(20),
  LPTK varchar(20), ZYSQ varchar(20), SFZDY varchar(1), levelNum smallint, Ver bigint,
  Updater varchar(20), UpdateTime datetime, Tel varchar(13),
  EDUC varchar(20), PROV varchar(20), CITY varchar(20), COUN varchar(20),
  PRIMARY KEY (DQDM));
