#!/usr/bin/env bash
# ./run.sh start : build, start PostgreSQL, Mono's FastCGI server and nginx, serve http://127.0.0.1:8080/
# ./run.sh test  : the same on a database made fresh from src/App_Data/Petrol_Bunk.sql, then the tests
set -e
cd "$(dirname "$0")"
root=$(pwd)
mode=${1:-start}

packages="mono-complete mono-fastcgi-server4 nginx-light postgresql"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $packages >/dev/null
fi

dotnet build src/Petrol_Bunk.csproj -nologo -v q

version=$(pg_lsclusters -h | awk '{print $1; exit}')
stop_pg=true
pg_ctlcluster "$version" main start 2>/dev/null || stop_pg=false
pg() { su postgres -c "psql -tAqc \"$1\""; }
if [ "$mode" = test ]; then
    pg "DROP DATABASE IF EXISTS petrol_bunk WITH (FORCE)"
fi
[ -n "$(pg "SELECT 1 FROM pg_roles WHERE rolname='petrol_bunk'")" ] || pg "CREATE ROLE petrol_bunk LOGIN PASSWORD 'petrol_bunk'"
if [ -z "$(pg "SELECT 1 FROM pg_database WHERE datname='petrol_bunk'")" ]; then
    pg "CREATE DATABASE petrol_bunk OWNER petrol_bunk"
    PGPASSWORD=petrol_bunk psql -q -v ON_ERROR_STOP=1 -h localhost -U petrol_bunk -f src/App_Data/Petrol_Bunk.sql petrol_bunk
fi

fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9000 > /tmp/petrol_bunk_fastcgi.log 2>&1 &
pids=$!
nginx -p "$root/" -c stubs/nginx.conf &
pids="$pids $!"
trap 'kill $pids 2>/dev/null; wait 2>/dev/null; if $stop_pg; then pg_ctlcluster "$version" main stop; fi' EXIT
trap 'exit 130' INT TERM

# The first request compiles the views: wait for the login page.
for i in $(seq 120); do
    curl -sf -o /dev/null http://127.0.0.1:8080/ && break
    sleep 2
done

if [ "$mode" = test ]; then
    dotnet test tests/Petrol_Bunk.Tests -nologo
else
    echo "Petrol_Bunk is at http://127.0.0.1:8080/ (login admin / admin); Ctrl-C stops it."
    wait
fi
