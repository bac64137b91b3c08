#!/usr/bin/env bash
# Stand-in for SQL Server (see Program.cs). Starts a private PostgreSQL cluster (loopback, trust)
# and the TDS listener on 127.0.0.1:1433, which loads FensaRa/db/schema.sql into a new
# database; runs the command it wraps, then stops both. Usage: stubs/SqlServer/run.sh COMMAND...
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
pgbin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
port=55433
dir=$(mktemp -d)
as=()
if [ "$(id -u)" = 0 ]; then chown postgres "$dir"; as=(runuser -u postgres --); fi
listener=
stop() {
  [ -z "$listener" ] || kill "$listener" 2>/dev/null || true
  "${as[@]}" "$pgbin/pg_ctl" -D "$dir/data" -m fast stop >/dev/null 2>&1 || true
  rm -rf "$dir"
}
trap stop EXIT
"${as[@]}" "$pgbin/initdb" -D "$dir/data" -U postgres --auth=trust -E UTF8 >/dev/null
"${as[@]}" "$pgbin/pg_ctl" -D "$dir/data" -l "$dir/log" -w -o "-c listen_addresses=127.0.0.1 -p $port -k $dir" start >/dev/null
"$pgbin/createdb" -h 127.0.0.1 -p $port -U postgres drarafen_exam_client_db
dotnet build "$here/SqlServer.csproj" -c Release -o "$dir/bin" >/dev/null
dotnet "$dir/bin/SqlServer.dll" "Host=127.0.0.1;Port=$port;Username=postgres" drarafen_exam_client_db "$here/../../FensaRa/db/schema.sql" &
listener=$!
until (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; do
  kill -0 "$listener" 2>/dev/null || { echo "the SQL Server stand-in did not start" >&2; exit 1; }
  sleep 0.2
done
"$@"
