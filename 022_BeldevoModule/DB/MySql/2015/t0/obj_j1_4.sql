CREATE TABLE IF NOT EXISTS `j1_4` (RecordID int, DWDM varchar(20), DQDM varchar(20));
