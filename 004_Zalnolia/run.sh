#!/usr/bin/env bash
# Starts TMR Navigator (AlvaRia.exe) under Mono with its stand-ins: the ISAC simulator (stubs/isac/isac.py) on COM1
# and the TMRApp stand-in (stubs/tmrapp/tmrapp.py) on 127.0.0.1:8080. Builds first where needed; stops both stand-ins
# when the program exits. Loads go to the simulator through the fifo it prints, e.g. echo "1 250" > .../isac.in
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build 004_Zalnolia/AlvaRia.csproj -v q -nologo >/dev/null

run=$(mktemp -d)
export SERIALNET_DIR=$run/serialnet MONO_IOMAP=all
mkfifo "$run/isac.in"
exec 3<>"$run/isac.in"
pids=()
trap 'kill "${pids[@]}" 2>/dev/null; wait; rm -rf "$run"' EXIT

python3 stubs/isac/isac.py <&3 >"$run/isac.log" 2>&1 &
pids+=($!)
python3 stubs/tmrapp/tmrapp.py >"$run/tmrapp.log" 2>&1 &
pids+=($!)
until grep -q ready "$run/isac.log" && grep -q ready "$run/tmrapp.log"; do
	kill -0 "${pids[@]}" || { cat "$run"/*.log; exit 1; }
	sleep 0.2
done
echo "ISAC simulator on $SERIALNET_DIR/COM1; put a load on scale 1: echo \"1 250\" > $run/isac.in"
echo "TMRApp stand-in on http://127.0.0.1:8080/TMRApp/ serving stubs/tmrapp/data"

if [ -z "${DISPLAY:-}" ]; then xvfb=(xvfb-run -a); else xvfb=(); fi
"${xvfb[@]}" mono 004_Zalnolia/bin/Debug/net48/AlvaRia.exe
