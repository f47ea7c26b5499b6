#!/bin/bash
set -e
cd "$(dirname "$0")"
if ! command -v mcs fastcgi-mono-server4 nginx mariadb > /dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel mono-fastcgi-server4 nginx-light mariadb-server
fi
service mariadb start
mariadb < db/schema.sql
dotnet build src -o src/bin
pkill -f fastcgi-mono-server4 || true
nginx -p "$PWD" -c nginx.conf -s stop 2> /dev/null || true
nohup fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > /tmp/redeem-fastcgi.log 2>&1 &
sleep 2
nginx -p "$PWD" -c nginx.conf
