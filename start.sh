#!/usr/bin/env bash
# Builds Obout.Interface.dll into a site's bin/ and serves the site on 127.0.0.1 through Debian's
# mono-fastcgi-server4 behind nginx-light, until it is stopped (Ctrl+C or a TERM to this script).
# Usage: bash start.sh [SITE_DIR]          (default: example/)
# Settings: HTTP_PORT (default 8080), FCGI_PORT (default 9000).
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
site=$(cd "${1:-$root/example}" && pwd)
HTTP_PORT=${HTTP_PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}

dotnet build "$root/src/Obout.Interface.csproj" -c Release -o "$site/bin" -nologo -v q

run=$(mktemp -d)
# nginx's workers run as another user and keep large request bodies in temp folders under it.
chmod 755 "$run"
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  proxy_temp_path $run/proxy;
  uwsgi_temp_path $run/uwsgi;
  scgi_temp_path $run/scgi;
  server {
    listen 127.0.0.1:$HTTP_PORT;
    root $site;
    index Default.aspx;
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
    }
  }
}
CONF

fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$FCGI_PORT &
fcgi=$!
nginx -c "$run/nginx.conf" &
web=$!
trap 'kill $fcgi $web 2>/dev/null || true; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
echo "Serving $site at http://127.0.0.1:$HTTP_PORT/"
wait
