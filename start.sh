#!/bin/bash
# Starts the site at http://127.0.0.1:$PORT/ (PORT is 8080 unless set): nginx in front of
# fastcgi-mono-server4 on PORT+1. SITE names the site folder; its database is made when missing.
set -e
cd "$(dirname "$0")"
site=${SITE:-$PWD/src/HealthProfilingSystem}
port=${PORT:-8080}
run=/tmp/healthprofiling-$port
mkdir -p $run "$site/Images/uploads"
[ -f "$site/App_Data/SystemDB.sqlite" ] || sqlite3 "$site/App_Data/SystemDB.sqlite" < "$site/App_Data/schema.sql"
cat > $run/nginx.conf <<EOF
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $run;
  client_max_body_size 4m;
  server {
    listen 127.0.0.1:$port;
    root $site;
    location / {
      fastcgi_pass 127.0.0.1:$((port + 1));
      include /etc/nginx/fastcgi.conf;
      fastcgi_param PATH_INFO "";
    }
  }
}
EOF
nginx -c $run/nginx.conf
trap "nginx -c $run/nginx.conf -s stop" EXIT
MONO_IOMAP=all LANG=C fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 1))
