CREATE TABLE IF NOT EXISTS regionclassificationinfo (
  DQDM varchar(9) NOT NULL, DQMC varchar(100), LEVELNUM smallint, CLASSIFICATION varchar(50), PRIMARY KEY (DQDM));
