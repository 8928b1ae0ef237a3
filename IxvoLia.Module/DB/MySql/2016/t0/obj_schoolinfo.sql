CREATE TABLE IF NOT EXISTS schoolinfo (
  SchoolID int, XXDM varchar(11) NOT NULL, XXMC varchar(150), XXMCSZM varchar(150),
  DQDM varchar(9), DQDMAll varchar(9), LSGXDM smallint, XXLBDM smallint, CXFLDM smallint,
  JGS smallint, JGSSYTJ smallint, SFZDY smallint, XXLBDMSFKXG smallint, GXSXDM smallint,
  SYQK smallint, ZXXXXDM varchar(11), ZXXLB smallint, Ver bigint, Updater varchar(20),
  UpdateTime datetime, Tel varchar(13), JSZ varchar(20), PHX varchar(20), MZXX varchar(20),
  EDUC varchar(20), PROV varchar(20), CITY varchar(20), COUN varchar(20),
  XXJGXZLBM varchar(2), XXJGXZLBMMC varchar(50),
  PRIMARY KEY (XXDM));
