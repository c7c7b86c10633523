#!/usr/bin/env bash
# Stand-in for Microsoft SQL Server: starts the PostgreSQL server that the stand-in client talks to.
# Idempotent; listens on loopback only (port 1433, or MLSOFT_SQL_PORT). SQL login "mlsoft", password "mlsoft"; its
# default database "mlsoft" is ML-Soft's master database. Usage: start-server.sh [master script]: when the database
# has no master tables yet, the script (T-SQL) is run into it through the stand-in's sqlcmd (built beside this file).
set -euo pipefail
VER=$(ls /usr/lib/postgresql | sort -n | tail -1)
PORT=${MLSOFT_SQL_PORT:-1433}
CLUSTER=mlsoft
here=$(cd "$(dirname "$0")" && pwd)
if ! pg_lsclusters -h | awk '{print $1, $2}' | grep -qx "$VER $CLUSTER"; then
  # texts compare and sort as in German (SQL Server: Ö with O, upper with lower case), not byte by byte
  pg_createcluster "$VER" "$CLUSTER" -p "$PORT" -- --auth-local=trust --auth-host=md5 --locale-provider=icu --icu-locale=de-DE >/dev/null
  echo "listen_addresses = '127.0.0.1'" >> "/etc/postgresql/$VER/$CLUSTER/postgresql.conf"
fi
pg_lsclusters -h | awk -v c="$CLUSTER" '$2==c {print $4}' | grep -q online || pg_ctlcluster "$VER" "$CLUSTER" start
for i in $(seq 1 30); do pg_isready -q -h 127.0.0.1 -p "$PORT" && break; sleep 1; done
psql_su() { su postgres -c "psql -q -p $PORT -v ON_ERROR_STOP=1 $*"; }
if [ "$(su postgres -c "psql -tA -p $PORT -c \"SELECT 1 FROM pg_roles WHERE rolname='mlsoft'\"")" != 1 ]; then
  psql_su "-c \"CREATE ROLE mlsoft LOGIN SUPERUSER PASSWORD 'mlsoft'\""
fi
if [ "$(su postgres -c "psql -tA -p $PORT -c \"SELECT 1 FROM pg_database WHERE datname='mlsoft'\"")" != 1 ]; then
  psql_su "-c \"CREATE DATABASE mlsoft OWNER mlsoft ENCODING 'UTF8' TEMPLATE template0\""
fi
if [ -n "${1:-}" ] && [ "$(su postgres -c "psql -tA -p $PORT -d mlsoft -c \"SELECT to_regclass('master_version') IS NULL\"")" = t ]; then
  [ -f "$here/bin/Debug/net48/SqlServerStandIn.exe" ] || dotnet build -v q "$here/SqlServerStandIn.csproj" >/dev/null
  mono "$here/bin/Debug/net48/SqlServerStandIn.exe" -S "localhost,$PORT" -U mlsoft -P mlsoft -i "$1"
fi
echo "SQL Server stand-in (PostgreSQL $VER) on 127.0.0.1:$PORT"
