#!/bin/bash
set -e
cd "$(dirname "$0")"
SITE=$PWD/src/_obj/Debug/BELLERAReportArchived
RUN=/tmp/bellera
mkdir -p $RUN
dotnet build $SITE -nologo -v q
service mariadb start > $RUN/mariadb.log
mysql -e "CREATE DATABASE IF NOT EXISTS bellera; CREATE USER IF NOT EXISTS bellera@'127.0.0.1' IDENTIFIED BY 'bellera'; GRANT ALL ON bellera.* TO bellera@'127.0.0.1'"
mysql bellera < $SITE/App_Data/schema.sql
fastcgi-mono-server4 /applications=/:$SITE /socket=tcp:127.0.0.1:9000 > $RUN/mono.log 2>&1 &
echo $! > $RUN/mono.pid
nginx -c $PWD/stubs/nginx.conf -p $RUN/ > $RUN/nginx.log 2>&1 &
echo $! > $RUN/nginx.pid
echo "http://127.0.0.1:8080/frmlogin.aspx"
