#!/bin/bash
cd "$(dirname "$0")/src/OMS"
mkdir -p Bin
mcs -t:library -out:Bin/Stubs.dll -r:System.Data,System.Web,Mono.Data.Sqlite ../../stubs/Stubs.cs || exit
cp ../../stubs/Login.aspx .
[ -f App_Data/OMS.db ] || sqlite3 App_Data/OMS.db < App_Data/OMS.sql
nginx -c "$PWD/../../nginx.conf"
exec fastcgi-mono-server4 /socket=tcp:127.0.0.1:9000 /applications=/:.
