CREATE TABLE IF NOT EXISTS faxxinfo (
  ID smallint NOT NULL AUTO_INCREMENT, FAMC varchar(100), DQDM text, XXDM text, XXLBDM text, LSGXDM text,
  XZQH varchar(100), SXMZ varchar(100), GMLQ varchar(100), BJSX varchar(100), JJSX varchar(100), LPTK varchar(100),
  UpdateTime datetime, DQBS varchar(100), XXBS varchar(100), JSZ varchar(100), PHX varchar(100), MZXX varchar(100), ZHLG varchar(100), CXFLDM text,
  PRIMARY KEY (ID));
