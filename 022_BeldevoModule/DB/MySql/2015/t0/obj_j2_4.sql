CREATE TABLE IF NOT EXISTS `j2_4` (RecordID int, DWDM varchar(20), DQDM varchar(20));
