#!/bin/sh
# Starts the site on 127.0.0.1:$PORT (8080 if unset): nginx in front of fastcgi-mono-server4 on
# 127.0.0.1:$FCGI_PORT (PORT + 1 if unset). "./start.sh stop" stops both.
cd "$(dirname "$0")" || exit 1
run=$PWD/run
if [ "$1" = stop ]; then
    kill $(cat "$run/mono.pid" "$run/nginx.pid" 2>/dev/null) 2>/dev/null
    exit 0
fi
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-$((PORT + 1))}
mkdir -p "$run"
fastcgi-mono-server4 /applications=/:"$PWD" /socket=tcp:127.0.0.1:$FCGI_PORT >"$run/mono.log" 2>&1 &
echo $! >"$run/mono.pid"
sed -e "s|RUN|$run|g; s|SITE|$PWD|g; s|FCGI_PORT|$FCGI_PORT|g; s|PORT|$PORT|g" nginx.conf >"$run/nginx.conf"
nginx -e "$run/error.log" -c "$run/nginx.conf" || exit 1
echo "http://127.0.0.1:$PORT/"
