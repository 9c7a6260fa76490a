#!/usr/bin/env bash
# Starts quaraRen, the ISAC configuration tool (quaraRen.exe), under Mono with the ISAC simulator
# (stubs/isac/isac.py) on COM1. Builds first where needed; stops the simulator when the tool exits.
# Loads go to the simulator through the fifo it prints, e.g. echo "1 250" > .../isac.in
set -euo pipefail
cd "$(dirname "$0")/../.."
dotnet build 003_Zalnolia/quaraRen/quaraRen.csproj -v q -nologo >/dev/null

run=$(mktemp -d)
export SERIALNET_DIR=$run/serialnet MONO_IOMAP=all
mkfifo "$run/isac.in"
exec 3<>"$run/isac.in"
trap 'kill $pid 2>/dev/null; wait; rm -rf "$run"' EXIT

python3 stubs/isac/isac.py <&3 >"$run/isac.log" 2>&1 &
pid=$!
until grep -q ready "$run/isac.log"; do
	kill -0 $pid || { cat "$run/isac.log"; exit 1; }
	sleep 0.2
done
echo "ISAC simulator on $SERIALNET_DIR/COM1; put a load on scale 1: echo \"1 250\" > $run/isac.in"

if [ -z "${DISPLAY:-}" ]; then xvfb=(xvfb-run -a); else xvfb=(); fi
"${xvfb[@]}" mono 003_Zalnolia/quaraRen/bin/Debug/net48/quaraRen.exe
