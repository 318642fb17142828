#!/bin/bash
# The start command: builds the game and the game server stand-in, starts the server on a free
# loopback port and the game pointed at it; standard input goes to the game's console (see
# shared DESIGN.md). With ILS_SERVER_URL already set, the game uses that server and none is started.
# The server's own log goes to ILS_SERVER_LOG (default: a temporary file, removed at the end).
set -u
ROOT=$(cd "$(dirname "$0")" && pwd)

if ! dotnet build "$ROOT/stubs/GameServer/GameServer.csproj" -nologo -v q >/tmp/ils-build.$$ 2>&1; then
	grep -E 'error' /tmp/ils-build.$$ | sort -u >&2
	rm -f /tmp/ils-build.$$
	exit 1
fi
rm -f /tmp/ils-build.$$
GAME="$ROOT/src/bin/Debug/net10.0/ILoveSoccer.dll"
SERVER="$ROOT/stubs/GameServer/bin/Debug/net10.0/GameServer.dll"

PID=
LOG=${ILS_SERVER_LOG:-}
if [ -z "${ILS_SERVER_URL:-}" ]; then
	[ -n "$LOG" ] || LOG=$(mktemp)
	# a port nobody answers on
	for i in $(seq 1 50); do
		PORT=$((20000 + RANDOM % 40000))
		(exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null || break
	done
	dotnet "$SERVER" "$PORT" >"$LOG" 2>&1 &
	PID=$!
	trap 'kill $PID 2>/dev/null; wait $PID 2>/dev/null; [ -n "${ILS_SERVER_LOG:-}" ] || rm -f "$LOG"' EXIT
	for i in $(seq 1 300); do
		grep -q "listening on" "$LOG" && break
		if ! kill -0 $PID 2>/dev/null; then
			cat "$LOG" >&2
			exit 1
		fi
		sleep 0.1
	done
	URL=$(grep -o "http://127.0.0.1:[0-9]*/" "$LOG" | head -1)
	if [ -z "$URL" ]; then
		echo "the game server did not start" >&2
		exit 1
	fi
	export ILS_SERVER_URL="${URL}PlayCoin/"
fi

dotnet "$GAME"
