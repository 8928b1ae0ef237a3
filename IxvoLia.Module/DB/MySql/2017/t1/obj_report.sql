CREATE TABLE IF NOT EXISTS report (
  DQDM varchar(9), FileName varchar(100) NOT NULL, FileFormat varchar(10), FileContent longblob, FileSize int(11),
  InputTime datetime, PRIMARY KEY (FileName));
