#!/usr/bin/env bash
# Installs and starts what the build, the tests and the examples need on a Debian machine:
# Mono, ffmpeg, MariaDB with its ODBC driver (made into the database and user of the App.config files),
# and the ASP.NET host of the web service example (fastcgi-mono-server4 behind nginx).
set -euo pipefail
cd "$(dirname "$0")"
sudo=""
[ "$(id -u)" = 0 ] || sudo=sudo

packages="mono-complete ffmpeg mariadb-server unixodbc odbc-mariadb mono-fastcgi-server4 nginx-light"
missing=""
for package in $packages; do
	dpkg-query -W -f='${Status}' "$package" 2>/dev/null | grep -q "install ok installed" || missing="$missing $package"
done
if [ -n "$missing" ]; then
	$sudo apt-get update
	$sudo env DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

# MariaDB stands in for SQL Server: the gateway's ODBC code runs on both.
if ! $sudo mariadb-admin ping >/dev/null 2>&1; then
	$sudo service mariadb start
fi
$sudo mariadb -e "CREATE DATABASE IF NOT EXISTS alsafen;
	CREATE USER IF NOT EXISTS 'alsafen'@'localhost' IDENTIFIED BY 'alsafen';
	GRANT ALL ON alsafen.* TO 'alsafen'@'localhost';"
$sudo mariadb alsafen < example/schema.sql
