#!/usr/bin/env bash
# Builds the library into bin/ and serves this folder's web service: fastcgi-mono-server4 behind nginx (nginx.conf).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build ../../Alsafen.csproj -o bin
mkdir -p tmp
fastcgi-mono-server4 /applications=/:"$PWD" /socket=tcp:127.0.0.1:9000 &
trap 'kill $!' EXIT
nginx -p "$PWD/" -c nginx.conf
