#!/usr/bin/env bash
# Installs MariaDB when missing, starts it (also after a stale server was killed), and loads
# the schema afresh into the database "teltato", reached by the user teltato on localhost.
set -euo pipefail
cd "$(dirname "$0")/.."

if ! command -v mariadbd >/dev/null 2>&1 && [ ! -x /usr/sbin/mariadbd ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi

if ! mariadb-admin ping --silent >/dev/null 2>&1; then
    # A server that was killed leaves its pid file and socket behind.
    rm -f /run/mysqld/mysqld.pid /run/mysqld/mysqld.sock
    mkdir -p /run/mysqld
    chown mysql:mysql /run/mysqld
    setsid nohup mariadbd-safe >/tmp/mariadb-start.log 2>&1 < /dev/null &
    for _ in $(seq 1 60); do
        mariadb-admin ping --silent >/dev/null 2>&1 && break
        sleep 1
    done
    mariadb-admin ping --silent
fi

mariadb <<'SQL'
DROP DATABASE IF EXISTS teltato;
CREATE DATABASE teltato;
CREATE USER IF NOT EXISTS 'teltato'@'localhost' IDENTIFIED BY 'teltato';
CREATE USER IF NOT EXISTS 'teltato'@'127.0.0.1' IDENTIFIED BY 'teltato';
GRANT ALL PRIVILEGES ON teltato.* TO 'teltato'@'localhost';
GRANT ALL PRIVILEGES ON teltato.* TO 'teltato'@'127.0.0.1';
SQL
mariadb teltato < src/TeltaTo/Database/schema.sql
