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
