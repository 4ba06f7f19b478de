#!/bin/bash
# Starts the game in the Player, with the web server's stand-in (stubs/AdServer) running on this machine.
set -e
cd "$(dirname "$0")"
dotnet build --nologo -v q Game.slnx >&2
port=${ADSERVER_PORT:-5380}
dotnet stubs/AdServer/bin/Debug/net10.0/AdServer.dll --urls http://127.0.0.1:$port >/dev/null &
server=$!
trap 'kill $server' EXIT
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.2; done
http_proxy=http://127.0.0.1:$port dotnet Player/bin/Debug/net10.0/Player.dll
