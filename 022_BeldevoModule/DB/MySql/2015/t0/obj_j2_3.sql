CREATE TABLE IF NOT EXISTS `j2_3` (RecordID int, DWDM varchar(20), DQDM varchar(20));
