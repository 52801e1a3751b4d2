#!/usr/bin/env bash
# Starts the game with its server stand-in: builds both, starts the server on GAME_SERVER_PORT (default 8765),
# runs the game with standard input passed through, and stops the server when the game ends.
# Example: printf 'tap MHFirstScreenView startLoadingGame\nwait 3\n' | ./run-game.sh
set -e
DIR="$(cd "$(dirname "$0")" && pwd)"
PORT="${GAME_SERVER_PORT:-8765}"
dotnet build "$DIR/host/Host.csproj" -nologo -v q >&2
dotnet build "$DIR/stubs/GameServer/GameServer.csproj" -nologo -v q >&2

TMP="$(mktemp -d)"
mkfifo "$TMP/in"
dotnet "$DIR/stubs/GameServer/bin/Debug/net10.0/GameServer.dll" --port "$PORT" < "$TMP/in" > "$TMP/out" 2>&1 &
SERVER=$!
exec 3> "$TMP/in"   # the server's input: closing it stops the server
stop() { exec 3>&-; wait "$SERVER" 2>/dev/null || true; rm -rf "$TMP"; }
trap stop EXIT

for i in $(seq 300); do
	grep -q "listening" "$TMP/out" && break
	kill -0 "$SERVER" 2>/dev/null || { cat "$TMP/out" >&2; exit 1; }
	sleep 0.1
done
grep -q "listening" "$TMP/out" || { echo "GameServer did not start" >&2; exit 1; }

GAME_SERVER_URL="http://127.0.0.1:$PORT/" dotnet "$DIR/host/bin/Debug/net10.0/Host.dll"
