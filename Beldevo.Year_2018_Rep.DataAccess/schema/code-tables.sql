-- Code tables that the Lsgxdm and Cxfldm data-access classes read (Year_2018/2019/2020 editions),
-- as their SQL and the IxvoLia.Model readers imply (ModelLsgxdmInfo, ModelCxfldmInfo). Runs on MySQL/MariaDB and SQLite.
CREATE TABLE lsgxdminfo (
  LSGXDM SMALLINT NOT NULL PRIMARY KEY,
  LSGXMC VARCHAR(100),
  LSGXXZ VARCHAR(100)
);
CREATE TABLE cxfldminfo (
  CXFLDM SMALLINT NOT NULL PRIMARY KEY,
  CXFLMC VARCHAR(100)
);
