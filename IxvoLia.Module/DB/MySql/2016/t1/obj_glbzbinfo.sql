CREATE TABLE IF NOT EXISTS glbzbinfo (
  ID int NOT NULL, xuhao smallint, zhibiao varchar(200), biaomings varchar(50), PRIMARY KEY (ID));
