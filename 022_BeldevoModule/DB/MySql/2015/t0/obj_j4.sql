CREATE TABLE IF NOT EXISTS `j4` (RecordID int, DWDM varchar(20), DQDM varchar(20));
