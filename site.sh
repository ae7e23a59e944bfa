#!/usr/bin/env bash
# Builds the module, lays out the stand-in DNN site in .site/ and serves it on 127.0.0.1
# (fastcgi-mono-server4 behind nginx). `bash site.sh test` serves it for the tests, runs them all and stops it.
set -eu
cd "$(dirname "$0")"
dotnet build tests -c Release -v q -nologo
site=$PWD/.site
module=$site/DesktopModules/ZaldaVia/ZaldaVia.PinDNN.Board
port=${PORT:-8080}
[ "${1:-}" = test ] && port=8090
rm -rf "$site" && mkdir -p "$site/bin" "$site/dir" "$site/logs" "$module"
cp -r stubs/DotNetNuke/Default.aspx stubs/DotNetNuke/web.config stubs/DotNetNuke/controls "$site/"
cp src/bin/Release/net48/*.dll "$site/bin/"
cp src/*.ascx src/*.dnn "$module/"
cp tests/page.html "$site/dir/"
cat > "$site/nginx.conf" <<CONF
daemon off;
pid $site/logs/nginx.pid;
error_log $site/logs/error.log;
events {}
http {
    include /etc/nginx/mime.types;
    access_log off;
    client_body_temp_path $site/logs;
    fastcgi_temp_path $site/logs;
    proxy_temp_path $site/logs;
    scgi_temp_path $site/logs;
    uwsgi_temp_path $site/logs;
    server {
        listen 127.0.0.1:$port;
        root $site;
        index Default.aspx;
        location /javascript/ { root /usr/share; }
        location ~ \.(aspx|axd)$ {
            fastcgi_pass 127.0.0.1:$((port + 1));
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 1)) > "$site/logs/mono.log" 2>&1 &
mono=$!
nginx -c "$site/nginx.conf" -p "$site" &
nginx=$!
trap 'kill $mono $nginx' EXIT
export PINDNN_SITE=http://127.0.0.1:$port/
for i in $(seq 120); do curl -sf "$PINDNN_SITE" > /dev/null && break; sleep 1; done
echo "PinDNN Board: $PINDNN_SITE"
if [ "${1:-}" = test ]; then dotnet test tests -c Release --no-build; else wait; fi
