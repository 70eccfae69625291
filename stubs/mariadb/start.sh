#!/bin/sh
# Stand-in: starts Debian's MariaDB in place of the SQL Server the program was written for
# (System.Data.SqlClient can't run here) on 127.0.0.1:$PELRATO_DB_PORT with a data dir of its own,
# creates the database and the program's user (pelrato/pelrato, as in src/App.config) and loads
# src/schema.sql. Running it again only reloads the schema.
set -e
DIR=${PELRATO_DB_DIR:-/tmp/pelrato-mariadb}
PORT=${PELRATO_DB_PORT:-3307}
DB=${PELRATO_DB_NAME:-pelrato}
SQL="mariadb --no-defaults -uroot --socket=$DIR/mysqld.sock"
mkdir -p "$DIR"
[ -d "$DIR/data/mysql" ] || mariadb-install-db --no-defaults --user=root --datadir="$DIR/data" \
  --auth-root-authentication-method=normal --skip-test-db >"$DIR/install.log"
if ! $SQL -e 'SELECT 1' >/dev/null 2>&1; then
  setsid mariadbd --no-defaults --user=root --datadir="$DIR/data" --bind-address=127.0.0.1 \
    --port="$PORT" --socket="$DIR/mysqld.sock" --pid-file="$DIR/mysqld.pid" \
    --log-error="$DIR/error.log" --skip-name-resolve </dev/null >/dev/null 2>&1 &
  for i in $(seq 60); do $SQL -e 'SELECT 1' >/dev/null 2>&1 && break; sleep 0.5; done
fi
$SQL -e "CREATE DATABASE IF NOT EXISTS \`$DB\` CHARACTER SET utf8mb4;
  CREATE USER IF NOT EXISTS 'pelrato'@'%' IDENTIFIED BY 'pelrato';
  GRANT ALL ON \`$DB\`.* TO 'pelrato'@'%';"
$SQL --default-character-set=utf8mb4 "$DB" < "$(dirname "$0")/../../src/schema.sql"
echo "MariaDB on 127.0.0.1:$PORT, database $DB, data in $DIR"
