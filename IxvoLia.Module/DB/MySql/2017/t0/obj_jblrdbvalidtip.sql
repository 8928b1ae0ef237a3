CREATE TABLE IF NOT EXISTS jblrdbvalidtip (
  DWDM varchar(11) NOT NULL,
  DQDM varchar(9) NOT NULL,
  JBDM varchar(20) NOT NULL,
  ZBDM varchar(50) NOT NULL,
  ZBMC varchar(200),
  LastValue double,
  CurrentValue double,
  ZengJian double,
  ChangeType int,
  ChangeReason varchar(500),
  ChangeExplain varchar(1000),
  State int,
  PRIMARY KEY (DWDM, DQDM, JBDM, ZBDM)
);
