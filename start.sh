#!/bin/bash
# Builds the site and starts Azurite (blobs), the table and Flickr stand-ins, the FastCGI Mono
# server and nginx, then serves the site at http://127.0.0.1:8080/. ./stop.sh stops them all.
set -e
cd "$(dirname "$0")"
RUN=$PWD/.run SITE=$PWD/MediaTube_WebRole
mkdir -p "$RUN/data"
dotnet build -nologo -v q "$SITE/MediaTube_WebRole.csproj"
dotnet build -nologo -v q -o "$RUN/tables" stubs/TableService/TableService.csproj
dotnet build -nologo -v q -o "$RUN/flickr" stubs/Flickr/Flickr.csproj

start() { # name, command...
    local name=$1; shift
    "$@" > "$RUN/$name.log" 2>&1 &
    echo $! > "$RUN/$name.pid"
}
start azurite node node_modules/azurite/dist/src/blob/main.js --blobHost 127.0.0.1 --skipApiVersionCheck --disableTelemetry -l "$RUN/data/blobs"
start tables dotnet "$RUN/tables/TableService.dll" "$RUN/data/tables" 10002
start flickr dotnet "$RUN/flickr/Flickr.dll" 10010
start mono fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:9000
sed "s|RUN|$RUN|g; s|SITE|$SITE|g" conf/nginx.conf > "$RUN/nginx.conf"
start nginx nginx -c "$RUN/nginx.conf" -g 'daemon off;'

for i in $(seq 1 120); do
    if curl -s -o /dev/null -f http://127.0.0.1:8080/admin_corner.aspx; then
        echo "MediaTube is at http://127.0.0.1:8080/"
        exit 0
    fi
    sleep 1
done
echo "the site did not answer; see $RUN/*.log" >&2
exit 1
