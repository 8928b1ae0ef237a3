CREATE TABLE IF NOT EXISTS cxfldminfo (
  CXFLDM smallint NOT NULL, CXFLMC varchar(100), PRIMARY KEY (CXFLDM));
INSERT INTO cxfldminfo VALUES (111,'主城区'),(112,'城乡结合区'),(210,'乡中心区'),(220,'村庄');
