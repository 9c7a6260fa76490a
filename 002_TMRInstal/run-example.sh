#!/usr/bin/env bash
# Runs the installer example against the stand-ins: rapi.dll (device picked by $1 or RAPI_DEVICE:
# absent, runtime or noruntime), the CEAPPMGR.EXE registry key in a fresh Mono registry, and
# CEAPPMGR.EXE, whose recorded calls are shown at the end.
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all RAPI_DEVICE="${1:-${RAPI_DEVICE:-noruntime}}"
export MONO_REGISTRY_PATH="$(mktemp -d)"
export CEAPPMGR_LOG="$MONO_REGISTRY_PATH/ceappmgr.log"
sh stubs/ceappmgr/setup.sh
dotnet build 002_TMRInstal/Example/Example.csproj -v q -nologo >/dev/null
mono 002_TMRInstal/Example/bin/Debug/net48/TMRInstalExample.exe
# The TMRManager.ini run is not waited for by the installer; give it a moment to be recorded.
for i in $(seq 50); do grep -q TMRManager.ini "$CEAPPMGR_LOG" 2>/dev/null && break; sleep 0.1; done
echo "CEAPPMGR.EXE calls (device: $RAPI_DEVICE):"
cat "$CEAPPMGR_LOG"
rm -rf "$MONO_REGISTRY_PATH"
