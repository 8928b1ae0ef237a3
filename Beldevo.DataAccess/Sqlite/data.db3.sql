-- Tables of data.db3, the SQLite file the simplified entry client (Beldevo.JYJF.Simplified) opens
-- at start-up and copies for each unit (PackageHelper). Columns are those the Sqlite* classes of
-- Beldevo.DataAccess and the models they fill read and write. The report tables (j1_1 ...) take
-- their columns from the report configuration and are not listed here.

CREATE TABLE IF NOT EXISTS regioninfo (
  RegionID integer,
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

-- The regions outside the statistics (level 2 and the 999999999 entry), same columns.
CREATE TABLE IF NOT EXISTS regionfeitongji (
  RegionID integer,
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
  SchoolID INTEGER PRIMARY KEY,
  XXDM varchar(11) NOT NULL,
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
  Tel varchar(13)
);

CREATE TABLE IF NOT EXISTS lsgxdminfo (
  LSGXDM smallint NOT NULL PRIMARY KEY,
  LSGXMC varchar(100)
);

CREATE TABLE IF NOT EXISTS xxlbdminfo (
  XXLBDM smallint NOT NULL PRIMARY KEY,
  XXLBMC varchar(100)
);

CREATE TABLE IF NOT EXISTS cxfldminfo (
  CXFLDM smallint NOT NULL PRIMARY KEY,
  CXFLMC varchar(100)
);

-- The code lists hold the codes the program's own code names (its SQL filters, rules and switches): with the
-- name the code gives (411-415, 61), else the category its use implies (XXLBDM starting with 1 高校, else 非高校,
-- LSGXDM starting with 1 中央, with 2 地方); CXFLDM with the names of the national statistics' urban-rural codes.
INSERT INTO lsgxdminfo VALUES (11,'中央'),(12,'中央'),(14,'中央'),(21,'地方'),(22,'地方'),(24,'地方'),(25,'地方');
INSERT INTO xxlbdminfo VALUES (111,'高校'),(112,'高校'),(113,'高校'),(12,'高校'),
  (211,'非高校'),(212,'非高校'),(22,'非高校'),(23,'非高校'),(24,'非高校'),
  (411,'高级中学'),(412,'完全中学'),(413,'普通初中'),(414,'九年一贯制学校'),(415,'十二年一贯制学校'),
  (416,'非高校'),(421,'非高校'),(422,'非高校'),(61,'普通小学'),(62,'非高校'),
  (71,'非高校'),(711,'非高校'),(712,'非高校'),(713,'非高校'),(714,'非高校'),(72,'非高校'),(8,'非高校'),
  (91,'非高校'),(92,'非高校'),(931,'非高校'),(932,'非高校'),(933,'非高校'),(934,'非高校'),(935,'非高校'),
  (936,'非高校'),(941,'非高校'),(9371,'非高校'),(9372,'非高校');
INSERT INTO cxfldminfo VALUES (111,'主城区'),(112,'城乡结合区'),(210,'乡中心区'),(220,'村庄');

-- One state row per unit (school or region): REPLACE INTO keys on DWDM.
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
  UpdateTime datetime
);

CREATE TABLE IF NOT EXISTS validtip (
  DWDM varchar(11) NOT NULL,
  ZXXCFXXLB smallint,
  GJCF smallint,
  Reserved int,
  FormulaID varchar(50),
  DWOption smallint,
  DQDM varchar(9),
  Formula text,
  FType int,
  JBDM varchar(50),
  TipContent text,
  Fresult text,
  DYOption int,
  ERRORINFO text,
  CELLField text
);
