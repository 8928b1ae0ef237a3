CREATE TABLE IF NOT EXISTS schoolclassificationinfo (
  DQDM varchar(11) NOT NULL, DQMC varchar(150), LEVELNUM smallint, CLASSIFICATION varchar(50), PRIMARY KEY (DQDM));
