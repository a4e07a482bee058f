#!/usr/bin/env bash
# Sets up the local MariaDB for ConfigUpdate; run as root with the server running. Safe to run again.
set -euo pipefail
mariadb < "$(dirname "$0")/setup.sql"
grep -q ' ENCRYPTED_SERVER_PLACEHOLDER$' /etc/hosts || echo '127.0.0.1 ENCRYPTED_SERVER_PLACEHOLDER' >> /etc/hosts
