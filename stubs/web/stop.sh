#!/usr/bin/env bash
# Stops what stubs/web/start.sh started (nginx, fastcgi-mono-server4, the SQL Server stand-in).
# MariaDB keeps running: service mariadb stop
run=/tmp/ls-web
for p in nginx fastcgi sqlserver; do
  [ -f $run/$p.pid ] || continue
  pid=$(cat $run/$p.pid); kill $pid 2>/dev/null
  for i in $(seq 50); do kill -0 $pid 2>/dev/null || break; sleep 0.1; done
  rm -f $run/$p.pid
done
exit 0
