CREATE TABLE IF NOT EXISTS validtip (
  DWDM varchar(11), DWOption smallint, DQDM varchar(9), JBDM varchar(20), CellField varchar(50),
  FormulaID varchar(50), Formula varchar(2000), FType smallint, FResult varchar(200),
  ErrorInfo varchar(2000), TipContent varchar(2000), DYOption smallint, GJCF smallint,
  ZXXCFXXLB smallint, Reserved int);
