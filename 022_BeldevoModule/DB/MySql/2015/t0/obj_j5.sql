CREATE TABLE IF NOT EXISTS `j5` (RecordID int, DWDM varchar(20), DQDM varchar(20));
