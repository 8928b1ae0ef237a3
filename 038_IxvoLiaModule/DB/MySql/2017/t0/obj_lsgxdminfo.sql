CREATE TABLE IF NOT EXISTS lsgxdminfo (
  LSGXDM smallint NOT NULL PRIMARY KEY,
  LSGXMC varchar(100),
  LSGXXZ varchar(100)
);
