CREATE TABLE IF NOT EXISTS lsgxdminfo (
  LSGXDM smallint NOT NULL, LSGXMC varchar(100), LSGXXZ varchar(20), PRIMARY KEY (LSGXDM));
INSERT INTO lsgxdminfo VALUES (11,'中央','中央'),(12,'中央','中央'),(14,'中央','中央'),
  (21,'地方','地方'),(22,'地方','地方'),(24,'地方','地方'),(25,'地方','地方');
