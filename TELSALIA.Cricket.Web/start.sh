#!/usr/bin/env bash
# Starts the cricket site on 127.0.0.1: Mono's FastCGI server for the pages behind nginx.
# Ports: PORT (default 8014) and FCGI_PORT (default 9014); RUN_DIR holds the nginx config, logs and
# process ids (a new temporary folder when unset). The database is App_Data/cricket.db.
set -eu
site=$(cd "$(dirname "$0")" && pwd)
port=${PORT:-8014}
fcgi=${FCGI_PORT:-9014}
run=${RUN_DIR:-$(mktemp -d)}
[ -f "$site/bin/TELSALIA.Cricket.Web.dll" ] || dotnet build "$site/TELSALIACricketWeb.csproj" -nologo -v q
mkdir -p "$site/App_Data" "$run"
cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
  access_log off;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  proxy_temp_path $run/proxy;
  uwsgi_temp_path $run/uwsgi;
  scgi_temp_path $run/scgi;
  server {
    listen 127.0.0.1:$port;
    root $site;
    index WebForm1.aspx;
    location / {
      fastcgi_pass 127.0.0.1:$fcgi;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
nginx -c "$run/nginx.conf"
# Ready when the FastCGI server takes connections (at most 30 seconds).
for i in $(seq 60); do
  (exec 3<>/dev/tcp/127.0.0.1/$fcgi) 2>/dev/null && break
  sleep 0.5
done
echo "Cricket site: http://127.0.0.1:$port/WebForm1.aspx"
echo "Stop it with: kill \$(cat $run/fastcgi.pid $run/nginx.pid)"
