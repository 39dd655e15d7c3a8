#!/usr/bin/env bash
# Builds and starts the game-server stand-in, then the host, which reads the player's commands from standard input.
set -euo pipefail
cd "$(dirname "$0")/.."
export POCKET_SERVER="${POCKET_SERVER:-127.0.0.1:18088}"
export POCKET_AUTH_URL="${POCKET_AUTH_URL:-http://127.0.0.1:18089}"
# The version, report and log-upload servers are the stand-in's auth listener too.
export POCKET_VERSION_URL="${POCKET_VERSION_URL:-$POCKET_AUTH_URL/QueryVersion}"
export POCKET_REPORT_URL="${POCKET_REPORT_URL:-$POCKET_AUTH_URL/ClientReport}"
export POCKET_LOG_URL="${POCKET_LOG_URL:-$POCKET_AUTH_URL/ClientLogReport?}"
dotnet build stubs/GameServer/GameServer.csproj -nologo -v:q -clp:ErrorsOnly
dotnet build examples/Host/Host.csproj -nologo -v:q -clp:ErrorsOnly
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll &
server=$!
trap 'kill "$server" 2>/dev/null' EXIT
dotnet examples/Host/bin/Debug/net10.0/Host.dll
