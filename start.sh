#!/usr/bin/env bash
# Starts the portal: builds it, creates its database from the schema when missing, runs
# mono-fastcgi-server4 behind nginx on 127.0.0.1, prints the address and stops both on Ctrl+C.
# PORT (default 8080) and FCGI_PORT (default 9000) choose the ports.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
WEBROOT=$PWD/timetrackportal/src
RUN=$PWD/.run/$PORT
export MONO_IOMAP=all

dotnet build TimeTrack.slnx -nologo -v q
mkdir -p "$WEBROOT/App_Data" "$RUN"
[ -f "$WEBROOT/App_Data/timetrack.db" ] || sqlite3 "$WEBROOT/App_Data/timetrack.db" < Data/sql/schema.sql

cat > "$RUN/nginx.conf" <<EOF
# the workers run as whoever starts the portal, so that they may write the temp paths below
user $(id -un) $(id -gn);
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events { worker_connections 64; }
http {
  access_log $RUN/access.log;
  client_body_temp_path $RUN/body;
  proxy_temp_path $RUN/proxy;
  fastcgi_temp_path $RUN/fastcgi;
  uwsgi_temp_path $RUN/uwsgi;
  scgi_temp_path $RUN/scgi;
  server {
    listen 127.0.0.1:$PORT;
    root $WEBROOT;
    index Login.aspx;
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
EOF

fastcgi-mono-server4 /applications=/:"$WEBROOT" /socket=tcp:127.0.0.1:$FCGI_PORT &
FCGI_PID=$!
nginx -c "$RUN/nginx.conf" -g 'daemon off;' &
NGINX_PID=$!
trap 'kill $NGINX_PID $FCGI_PID 2>/dev/null; wait' INT TERM EXIT
echo "Portal at http://127.0.0.1:$PORT/Login.aspx (log in as admin / admin)"
wait
