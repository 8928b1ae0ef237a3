-- Tables of the Year_2020_Rep database that the region, school, data-state, validation-tip and
-- changed-region-code classes of Beldevo.Year_2020_Rep.DataAccess read and write, as their SQL and the
-- models they fill imply. Runs on MySQL/MariaDB and on SQLite. The report tables (j1_1 ...) take
-- their columns from the report configuration and are not listed here.
CREATE TABLE regioninfo (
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
  Tel varchar(13),
  SQSZ varchar(20),
  SDPKX varchar(100),
  DQHB varchar(100),
  QHSX varchar(20)
);
CREATE TABLE schoolinfo (
  SchoolID int,
  XXDM varchar(11) NOT NULL PRIMARY KEY,
  XXMC varchar(150),
  XXMCSZM varchar(150),
  DQDM varchar(9),
  DQDMAll varchar(9),
  LSGXDM smallint,
  XXLBDM smallint,
  CXFLDM smallint,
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
  XXHB varchar(100),
  SYLDX smallint
);
-- One state row per unit: REPLACE INTO keys on DWDM.
CREATE TABLE jtable_data_state (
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
-- The explanation of a basic-table value that changed against last year (one row per unit, table
-- and indicator); ChangeType and State are always written.
CREATE TABLE jblrdbvalidtip (
  DWDM varchar(11) NOT NULL,
  DQDM varchar(9) NOT NULL,
  JBDM varchar(20) NOT NULL,
  ZBDM varchar(50) NOT NULL,
  ZBMC varchar(200),
  LastValue double,
  CurrentValue double,
  ZengJian double,
  ChangeType int NOT NULL DEFAULT 0,
  ChangeReason varchar(500),
  ChangeExplain varchar(1000),
  State int NOT NULL DEFAULT 0,
  PRIMARY KEY (DWDM, DQDM, JBDM, ZBDM)
);
-- This year's region code against last year's.
CREATE TABLE changedqdm (
  dqdm varchar(9) NOT NULL PRIMARY KEY,
  dqdmlastyear varchar(9)
);
