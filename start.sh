#!/bin/bash
# Builds the site and serves it at http://127.0.0.1:8080/ until nginx stops.
cd "$(dirname "$0")"
dotnet build -nologo -v q src/Dot2Silverlight.Web || exit 1
fastcgi-mono-server4 /applications=/:$PWD/src/Dot2Silverlight.Web /socket=tcp:127.0.0.1:9000 &
trap "kill $!" EXIT
nginx -c $PWD/nginx.conf -g 'daemon off;'
