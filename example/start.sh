#!/usr/bin/env bash
# Builds the control into example/bin and serves this folder at http://127.0.0.1:8080/Default.aspx
set -e
dir=$(cd "$(dirname "$0")" && pwd)
dotnet build "$dir/../src" -o "$dir/bin"
fastcgi-mono-server4 /applications=/:"$dir" /socket=tcp:127.0.0.1:9000 &
trap 'kill $!' EXIT
nginx -p "$dir" -c "$dir/nginx.conf"
