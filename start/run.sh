#!/usr/bin/env bash
# Starts the stand-in server and the game on it: API location Local, LORNEVEL_HOSTS pointing the
# game's Local hosts at the server. Typed lines go to the game (see start/README.md).
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
port="${LORNEVEL_PORT:-5080}"
home="${LORNEVEL_HOME:-$HOME/.lornevel}"
mkdir -p "$home"

# The player's settings for runs on the stand-in server: made once with the API location Local (0).
export LORNEVEL_PREFS="${LORNEVEL_PREFS:-$home/local-playerprefs.json}"
[ -f "$LORNEVEL_PREFS" ] || echo '{"ints":{"apilocation":0}}' > "$LORNEVEL_PREFS"

dotnet build "$root/stubs/LornevelServer/LornevelServer.csproj" -nologo -v:q -clp:NoSummary
dotnet build "$root/start/Lornevel.Start.csproj" -nologo -v:q -clp:NoSummary

dotnet run --no-build --project "$root/stubs/LornevelServer" -- --port "$port" --data "$root/data" > "$home/server.log" 2>&1 &
server=$!
trap 'kill "$server" 2>/dev/null || true' EXIT
for _ in $(seq 100); do
    (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
    kill -0 "$server" 2>/dev/null || { cat "$home/server.log"; exit 1; }
    sleep 0.1
done

export LORNEVEL_DATA="$root/data"
export LORNEVEL_HOSTS="api.learngame-local.example=http://127.0.0.1:$port,dev.learngame.example=http://127.0.0.1:$port"
dotnet run --no-build --project "$root/start/Lornevel.Start.csproj"
