#!/usr/bin/env bash
# Installs and starts the servers that the tests use, on this machine only (127.0.0.1):
# MariaDB for the MySQL data layers (user annual / password annual); vsftpd for the FTP window.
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
# The tests open a pool of connections for each of the many databases they make: more than the default 151.
mysql -uroot -e "SET GLOBAL max_connections=1000"

# vsftpd for the FTP window (033): local user annualftp / password annualftp, home /srv/annualftp as the server's
# root (the window lists, uploads and downloads as that user; anonymous read-only from the same folder),
# on 127.0.0.1:2121 only, passive ports 40100-40119.
if ! command -v vsftpd >/dev/null 2>&1 && [ ! -x /usr/sbin/vsftpd ]; then
  apt-get update -qq
  RUNLEVEL=1 apt-get install -y -qq vsftpd >/dev/null
fi
if ! id -u annualftp >/dev/null 2>&1; then
  useradd -m -d /srv/annualftp -s /bin/bash annualftp
fi
echo 'annualftp:annualftp' | chpasswd
mkdir -p /var/run/vsftpd/empty
cat > /etc/vsftpd-annual.conf <<'CONF'
listen=YES
listen_ipv6=NO
listen_address=127.0.0.1
listen_port=2121
background=YES
anonymous_enable=YES
anon_root=/srv/annualftp
no_anon_password=YES
local_enable=YES
chroot_local_user=YES
allow_writeable_chroot=YES
write_enable=YES
local_umask=022
pasv_enable=YES
pasv_address=127.0.0.1
pasv_min_port=40100
pasv_max_port=40119
secure_chroot_dir=/var/run/vsftpd/empty
pam_service_name=vsftpd
seccomp_sandbox=NO
delay_failed_login=0
utf8_filesystem=YES
CONF
if ! (exec 3<>/dev/tcp/127.0.0.1/2121) 2>/dev/null; then
  /usr/sbin/vsftpd /etc/vsftpd-annual.conf
  for i in $(seq 1 20); do (exec 3<>/dev/tcp/127.0.0.1/2121) 2>/dev/null && break; sleep 0.5; done
fi
