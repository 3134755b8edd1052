#!/usr/bin/env bash
# Starts screen UID02605B: builds it, lays out site/ (with a database made from the scripts when there is
# none), and serves it with nginx in front of fastcgi-mono-server4, both on 127.0.0.1.
# Settings: PORT (the address's port, 8080), FCGI_PORT (between the two, 9000), IXLELIN_DB (the database).
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
SITE=$PWD/site
export IXLELIN_DB=${IXLELIN_DB:-$SITE/App_Data/ixlelin.db}
export MONO_IOMAP=all
if ! command -v nginx >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || ! command -v sqlite3 >/dev/null; then
	apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx sqlite3
fi
dotnet build src/UserPanel.csproj -c Release -o "$SITE/bin"
cp src/Web.config "$SITE/"
mkdir -p "$(dirname "$IXLELIN_DB")" "$SITE/tmp"
[ -f "$IXLELIN_DB" ] || cat stubs/framework.sql src/ZNCOMDTM.sql src/UID02605B.sql | sqlite3 "$IXLELIN_DB"
cat > "$SITE/nginx.conf" <<CONF
worker_processes 1;
pid $SITE/tmp/nginx.pid;
error_log $SITE/tmp/nginx-error.log;
events {}
http {
	access_log off;
	client_body_temp_path $SITE/tmp; fastcgi_temp_path $SITE/tmp; proxy_temp_path $SITE/tmp; uwsgi_temp_path $SITE/tmp; scgi_temp_path $SITE/tmp;
	server {
		listen 127.0.0.1:$PORT;
		root $SITE;
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_pass 127.0.0.1:$FCGI_PORT;
		}
	}
}
CONF
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI_PORT > "$SITE/tmp/fastcgi.log" 2>&1 &
trap 'kill $! 2>/dev/null; nginx -c "$SITE/nginx.conf" -s stop 2>/dev/null' EXIT
nginx -c "$SITE/nginx.conf"
echo "Open http://127.0.0.1:$PORT/UID02605B.aspx?ZZLiveBlock=TRY-ALL&UID02605A.XCOMBO_CODE=COLOR"
wait
