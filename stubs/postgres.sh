#!/bin/bash
# Stands in for the TELDENO SQL Server: a local PostgreSQL with the role and database teldeno,
# holding dbo.tpzp_cust_sub_count. Running it twice is harmless.
set -e
cd "$(dirname "$0")/.."
if ! dpkg -s postgresql >/dev/null 2>&1; then
    apt-get update
    apt-get install -y postgresql
fi
read -r strVersion strCluster strPort strStatus _ < <(pg_lsclusters -h | head -n 1)
if [ "$strStatus" != online ]; then
    # a server killed without shutting down leaves its socket lock behind
    rm -f "/var/run/postgresql/.s.PGSQL.$strPort.lock"
    pg_ctlcluster "$strVersion" "$strCluster" start
fi
AsPostgres() { runuser -u postgres -- psql -qtAc "$1"; }
if [ -z "$(AsPostgres "SELECT 1 FROM pg_roles WHERE rolname = 'teldeno'")" ]; then
    AsPostgres "CREATE ROLE teldeno LOGIN PASSWORD 'teldeno'"
fi
if [ -z "$(AsPostgres "SELECT 1 FROM pg_database WHERE datname = 'teldeno'")" ]; then
    AsPostgres "CREATE DATABASE teldeno OWNER teldeno"
    PGPASSWORD=teldeno psql -h localhost -U teldeno -v ON_ERROR_STOP=1 -q -f src/TELDENO_Consumption_Subscriber_Count/Test_Controller/tpzp_cust_sub_count.sql teldeno
fi
