CREATE TABLE IF NOT EXISTS jtable_data_state (
  DWDM varchar(11) NOT NULL, DWOption smallint, DQDM varchar(9), State smallint,
  DataValid smallint, NullDescription varchar(500), ZXXCFMode smallint, ZXXCFExtend varchar(500),
  TBR varchar(50), FZR varchar(50), TEL varchar(20), UpdateTime datetime,
  PRIMARY KEY (DWDM));
