CREATE TABLE IF NOT EXISTS fxbvalidtip (
  FXBDM varchar(50), FXBZB varchar(50), DQDM varchar(9), DQMC varchar(100), lastNum double, currentNum double,
  ZENGJIAN double, changType int, changReason varchar(500), changExplain varchar(1000), xuhao varchar(50), lsjbdm int,
  FXBName varchar(100), TableNameEx varchar(50), isValid int, TJZJ int, isExplain int, sort varchar(50));
