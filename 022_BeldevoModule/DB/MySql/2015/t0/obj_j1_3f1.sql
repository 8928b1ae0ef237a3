CREATE TABLE IF NOT EXISTS `j1_3f1` (RecordID int, DWDM varchar(20), DQDM varchar(20));
