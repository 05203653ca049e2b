#!/usr/bin/env bash
# Starts the study site on http://127.0.0.1:PORT/ (PORT defaults to 8080) and the MyWebControl example
# under /MyWebControl/: nginx in front of fastcgi-mono-server4 (on FASTCGI_PORT, default PORT+1).
# The site makes its database 003_study/src/App_Data/study.db from App_Data/schema.sql when it is absent.
# Stop it with Ctrl-C.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
port=${1:-8080}
fport=${2:-$((port + 1))}
[ -f "$root/003_study/src/bin/study.dll" ] || dotnet build "$root/tests/Tests.csproj"
run=$(mktemp -d /tmp/study-site.XXXXXX)
chmod 755 "$run"   # nginx workers (nobody, when started as root) keep large request and response bodies there
install -m 644 "$root/stubs/startconf.js" "$run/"   # and read the stand-in from there, wherever the checkout lies
cat > "$run/nginx.conf" <<EOF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/error.log;
events { worker_connections 256; }
http {
    access_log off;
    client_max_body_size 20m;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    proxy_temp_path $run/proxy;
    uwsgi_temp_path $run/uwsgi;
    scgi_temp_path $run/scgi;
    server {
        listen 127.0.0.1:$port;
        root $root/003_study/src;
        location = /stubs/startconf.js { alias $run/startconf.js; }
        location / {
            fastcgi_index Default.aspx;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$fport;
        }
    }
}
EOF
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
MONO_IOMAP=all fastcgi-mono-server4 "/applications=/:$root/003_study/src/,/MyWebControl:$root/002_MyWebControl/example/" \
    "/socket=tcp:127.0.0.1:$fport" &
nginx -c "$run/nginx.conf" -p "$run" -g 'daemon off;' &
echo "The site is on http://127.0.0.1:$port/"
wait
