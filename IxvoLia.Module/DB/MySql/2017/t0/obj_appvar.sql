CREATE TABLE IF NOT EXISTS appvar (
  KeyName varchar(50) NOT NULL, Value varchar(500),
  PRIMARY KEY (KeyName));
