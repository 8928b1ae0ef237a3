-- The code and data tables that the IxvoLia.DataAccess classes read and write (regions, schools,
-- the code tables, the state of each unit's entry tables and the check results), as their SQL
-- names them. Runs on SQLite (the program's data file) and on MySQL alike; the entry tables
-- themselves (j1_1 ...) follow the report configuration and are not here.
CREATE TABLE IF NOT EXISTS regioninfo (
  RegionID int, DQDM varchar(9) NOT NULL, DQMC varchar(100), DQMCSZM varchar(50),
  XZQH varchar(20), JJSX varchar(20), GMLQ varchar(20), BJSX varchar(20), SXMZ varchar(20),
  LPTK varchar(20), ZYSQ varchar(20), SFZDY varchar(1), levelNum smallint, Ver bigint,
  Updater varchar(20), UpdateTime datetime, Tel varchar(13),
  EDUC varchar(20), PROV varchar(20), CITY varchar(20), COUN varchar(20),
  PRIMARY KEY (DQDM));
CREATE TABLE IF NOT EXISTS regionfeitongji (
  RegionID int, DQDM varchar(9) NOT NULL, DQMC varchar(100), DQMCSZM varchar(50),
  XZQH varchar(20), JJSX varchar(20), GMLQ varchar(20), BJSX varchar(20), SXMZ varchar(20),
  LPTK varchar(20), ZYSQ varchar(20), SFZDY varchar(1), levelNum smallint, Ver bigint,
  Updater varchar(20), UpdateTime datetime, Tel varchar(13),
  EDUC varchar(20), PROV varchar(20), CITY varchar(20), COUN varchar(20),
  PRIMARY KEY (DQDM));
CREATE TABLE IF NOT EXISTS schoolinfo (
  SchoolID int, XXDM varchar(11) NOT NULL, XXMC varchar(150), XXMCSZM varchar(150),
  DQDM varchar(9), DQDMAll varchar(9), LSGXDM smallint, XXLBDM smallint, CXFLDM smallint,
  JGS smallint, JGSSYTJ smallint, SFZDY smallint, XXLBDMSFKXG smallint, GXSXDM smallint,
  SYQK smallint, ZXXXXDM varchar(11), ZXXLB smallint, Ver bigint, Updater varchar(20),
  UpdateTime datetime, Tel varchar(13), JSZ varchar(20), PHX varchar(20), MZXX varchar(20),
  EDUC varchar(20), PROV varchar(20), CITY varchar(20), COUN varchar(20),
  PRIMARY KEY (XXDM));
-- The region and school classification of the code package (RegionHelper/SchoolHelper.GetElement).
CREATE TABLE IF NOT EXISTS regionclassificationinfo (
  DQDM varchar(9) NOT NULL, DQMC varchar(100), LEVELNUM smallint, CLASSIFICATION varchar(50), PRIMARY KEY (DQDM));
CREATE TABLE IF NOT EXISTS schoolclassificationinfo (
  DQDM varchar(11) NOT NULL, DQMC varchar(150), LEVELNUM smallint, CLASSIFICATION varchar(50), PRIMARY KEY (DQDM));
CREATE TABLE IF NOT EXISTS lsgxdminfo (
  LSGXDM smallint NOT NULL, LSGXMC varchar(100), LSGXXZ varchar(20), PRIMARY KEY (LSGXDM));
CREATE TABLE IF NOT EXISTS xxlbdminfo (
  XXLBDM smallint NOT NULL, XXLBMC varchar(100), PRIMARY KEY (XXLBDM));
CREATE TABLE IF NOT EXISTS cxfldminfo (
  CXFLDM smallint NOT NULL, CXFLMC varchar(100), PRIMARY KEY (CXFLDM));
-- The code lists hold the codes the program's own code names (its SQL filters, rules and switches): with the
-- name the code gives (411-415, 61), else the category its use implies (XXLBDM starting with 1 高校, else 非高校,
-- LSGXDM starting with 1 中央, with 2 地方); CXFLDM with the names of the national statistics' urban-rural codes.
INSERT INTO lsgxdminfo VALUES (11,'中央','中央'),(12,'中央','中央'),(14,'中央','中央'),
  (21,'地方','地方'),(22,'地方','地方'),(24,'地方','地方'),(25,'地方','地方');
INSERT INTO xxlbdminfo VALUES (111,'高校'),(112,'高校'),(113,'高校'),(12,'高校'),
  (211,'非高校'),(212,'非高校'),(22,'非高校'),(23,'非高校'),(24,'非高校'),
  (411,'高级中学'),(412,'完全中学'),(413,'普通初中'),(414,'九年一贯制学校'),(415,'十二年一贯制学校'),
  (416,'非高校'),(421,'非高校'),(422,'非高校'),(61,'普通小学'),(62,'非高校'),
  (71,'非高校'),(711,'非高校'),(712,'非高校'),(713,'非高校'),(714,'非高校'),(72,'非高校'),(8,'非高校'),
  (91,'非高校'),(92,'非高校'),(931,'非高校'),(932,'非高校'),(933,'非高校'),(934,'非高校'),(935,'非高校'),
  (936,'非高校'),(941,'非高校'),(9371,'非高校'),(9372,'非高校');
INSERT INTO cxfldminfo VALUES (111,'主城区'),(112,'城乡结合区'),(210,'乡中心区'),(220,'村庄');
CREATE TABLE IF NOT EXISTS jtable_data_state (
  DWDM varchar(11) NOT NULL, DWOption smallint, DQDM varchar(9), State smallint,
  DataValid smallint, NullDescription varchar(500), ZXXCFMode smallint, ZXXCFExtend varchar(500),
  TBR varchar(50), FZR varchar(50), TEL varchar(20), UpdateTime datetime,
  PRIMARY KEY (DWDM));
-- The check tips; a tip's unit name and codes are not kept: the tip lists join them from the code tables.
CREATE TABLE IF NOT EXISTS validtip (
  DWDM varchar(11), DWOption smallint, DQDM varchar(9), JBDM varchar(20), CellField varchar(50),
  FormulaID varchar(50), Formula varchar(2000), FType smallint, FResult varchar(200),
  ErrorInfo varchar(2000), TipContent varchar(2000), DYOption smallint, GJCF smallint,
  ZXXCFXXLB smallint, Reserved int);
