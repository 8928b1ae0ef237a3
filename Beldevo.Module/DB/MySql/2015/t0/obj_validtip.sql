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
