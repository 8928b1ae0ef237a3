-- Tables of the Year_2017_Rep database (the region/school/indicator/validation-tip/data-state and
-- code tables) as the SQL of Beldevo.Year_2017_Rep.DataAccess and the models it fills read and
-- write them. Runs on MySQL/MariaDB (in the account's database) and on SQLite (the unit's
-- {DWDM}_{year}.db3). The report tables (j1_1 ...) take their columns from the report
-- configuration and are not listed here.

CREATE TABLE IF NOT EXISTS regioninfo (
  DQDM varchar(9) NOT NULL PRIMARY KEY,
  DQMC varchar(100),
  DQMCSZM varchar(50),
  XZQH varchar(20),
  JJSX varchar(20),
  GMLQ varchar(20),
  BJSX varchar(20),
  SXMZ varchar(20),
  LPTK varchar(20),
  ZYSQ varchar(20),
  SFZDY varchar(1),
  levelNum smallint,
  Ver bigint,
  Updater varchar(20),
  UpdateTime datetime,
  Tel varchar(13)
);

CREATE TABLE IF NOT EXISTS schoolinfo (
  SchoolID int NOT NULL PRIMARY KEY,
  XXDM varchar(11) NOT NULL,
  XXMC varchar(150),
  XXMCSZM varchar(150),
  DQDM varchar(9),
  DQDMAll varchar(9),
  LSGXDM smallint,
  XXLBDM smallint,
  CXFLDM smallint,
  XXJGXZLBM varchar(2),
  XXJGXZLBMMC varchar(50),
  JGS smallint,
  JGSSYTJ smallint,
  SFZDY tinyint,
  XXLBDMSFKXG tinyint,
  GXSXDM tinyint,
  SYQK tinyint,
  ZXXXXDM varchar(11),
  ZXXLB smallint,
  Ver bigint,
  Updater varchar(20),
  UpdateTime datetime,
  Tel varchar(13),
  JSZ varchar(20),
  PHX varchar(20),
  MZXX varchar(20)
);

CREATE TABLE IF NOT EXISTS lsgxdminfo (
  LSGXDM smallint NOT NULL PRIMARY KEY,
  LSGXMC varchar(100),
  LSGXXZ varchar(100)
);

CREATE TABLE IF NOT EXISTS xxlbdminfo (
  XXLBDM smallint NOT NULL PRIMARY KEY,
  XXLBMC varchar(100)
);

CREATE TABLE IF NOT EXISTS cxfldminfo (
  CXFLDM smallint NOT NULL PRIMARY KEY,
  CXFLMC varchar(100)
);

-- One state row per unit: REPLACE INTO keys on DWDM; Version is the 2017 data version.
CREATE TABLE IF NOT EXISTS jtable_data_state (
  DWDM varchar(11) NOT NULL PRIMARY KEY,
  DWOption smallint,
  DQDM varchar(9),
  State smallint,
  DataValid smallint,
  NullDescription varchar(500),
  ZXXCFMode smallint,
  ZXXCFExtend varchar(500),
  TBR varchar(50),
  FZR varchar(50),
  TEL varchar(50),
  UpdateTime datetime,
  Version varchar(20)
);

-- The explanation of a basic-table value that changed against last year (one row per unit,
-- table and indicator).
CREATE TABLE IF NOT EXISTS jblrdbvalidtip (
  DWDM varchar(11) NOT NULL,
  DQDM varchar(9) NOT NULL,
  JBDM varchar(20) NOT NULL,
  ZBDM varchar(50) NOT NULL,
  ZBMC varchar(200),
  LastValue double,
  CurrentValue double,
  ZengJian double,
  ChangeType int,
  ChangeReason varchar(500),
  ChangeExplain varchar(1000),
  State int,
  PRIMARY KEY (DWDM, DQDM, JBDM, ZBDM)
);

-- The indicators (zb) of the analysis tables, one row per indicator and level.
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
