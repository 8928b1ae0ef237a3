CREATE TABLE IF NOT EXISTS `j1_3` (RecordID int, DWDM varchar(20), DQDM varchar(20));
