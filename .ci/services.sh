#!/usr/bin/env bash
# Installs and starts the servers that the tests use, on this machine only (127.0.0.1):
# MariaDB for the MySQL data layers (user annual / password annual).
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive
if ! command -v mariadbd >/dev/null 2>&1 && ! command -v mysqld >/dev/null 2>&1; then
  apt-get update -qq
  apt-get install -y -qq mariadb-server >/dev/null
fi
if ! mysqladmin --protocol=tcp -h 127.0.0.1 -uannual -pannual ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mysqld_safe --bind-address=127.0.0.1 --port=3306 >/tmp/mariadb.log 2>&1 &)
  for i in $(seq 1 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
  mysql -uroot -e "CREATE USER IF NOT EXISTS 'annual'@'127.0.0.1' IDENTIFIED BY 'annual'; CREATE USER IF NOT EXISTS 'annual'@'localhost' IDENTIFIED BY 'annual'; GRANT ALL ON *.* TO 'annual'@'127.0.0.1' WITH GRANT OPTION; GRANT ALL ON *.* TO 'annual'@'localhost' WITH GRANT OPTION; FLUSH PRIVILEGES;"
fi
