#!/bin/sh
# Stand-in for the desktop registry entry that ActiveSync's setup writes: the default value of
# HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\CEAPPMGR.EXE, here pointing at the
# CEAPPMGR.EXE stand-in beside this script, written into Mono's registry under
# MONO_REGISTRY_PATH (Mono's file layout: lower-cased key folders holding values.xml).
set -e
: "${MONO_REGISTRY_PATH:?MONO_REGISTRY_PATH must name the folder of Mono's machine registry}"
key="$MONO_REGISTRY_PATH/LocalMachine/software/microsoft/windows/currentversion/app paths/ceappmgr.exe"
mkdir -p "$key"
printf '<values>\n<value name="" type="string">%s</value>\n</values>\n' "$(cd "$(dirname "$0")" && pwd)/CEAPPMGR.EXE" > "$key/values.xml"
