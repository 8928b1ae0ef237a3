CREATE TABLE IF NOT EXISTS `j1_2f2` (RecordID int, DWDM varchar(20), DQDM varchar(20));
