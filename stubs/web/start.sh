#!/usr/bin/env bash
# Starts the records page on http://127.0.0.1:8080/records.aspx (run as root):
# MariaDB with 001_LS/src/App_Data/schema.sql (recreated at each start, with its seed rows),
# the SQL Server stand-in stubs/sqlserver on 127.0.0.1:1433, fastcgi-mono-server4 on
# 127.0.0.1:9000 and nginx on 127.0.0.1:8080. Stop with: bash stubs/web/stop.sh
set -e
cd "$(dirname "$0")/../.."
run=/tmp/ls-web
site=$PWD/001_LS/src
bash stubs/web/stop.sh
mkdir -p $run
for p in $site/Web.csproj stubs/sqlserver/SqlServerStub.csproj; do
  dotnet build $p -c Release -nologo -v q > $run/build.log || { cat $run/build.log; exit 1; }
done
stub=stubs/sqlserver/bin/Release/SqlServerStub.exe
service mariadb status >/dev/null 2>&1 || service mariadb start >/dev/null
mariadb < $site/App_Data/schema.sql
mono $stub > $run/sqlserver.log 2>&1 & echo $! > $run/sqlserver.pid
fastcgi-mono-server4 /applications=/:$site /socket=tcp:127.0.0.1:9000 > $run/fastcgi.log 2>&1 &
echo $! > $run/fastcgi.pid
sed "s|root SITE;|root $site;|" stubs/web/nginx.conf > $run/nginx.conf
nginx -c $run/nginx.conf
for i in $(seq 60); do
  curl -sf -o /dev/null http://127.0.0.1:8080/records.aspx && { echo "http://127.0.0.1:8080/records.aspx"; exit 0; }
  sleep 1
done
echo "the page did not answer; see $run/*.log" >&2; exit 1
