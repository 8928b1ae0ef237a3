CREATE TABLE IF NOT EXISTS changedqdm (
  dqdm varchar(9) NOT NULL, dqdmlastyear varchar(9), PRIMARY KEY (dqdm));
