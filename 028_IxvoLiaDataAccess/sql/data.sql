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
