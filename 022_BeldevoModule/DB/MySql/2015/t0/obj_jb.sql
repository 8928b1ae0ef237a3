CREATE TABLE IF NOT EXISTS `jb` (RecordID int, DWDM varchar(20), DQDM varchar(20));
