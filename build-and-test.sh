#!/usr/bin/env bash
# Builds the solution (with the native stand-ins) and runs every test under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build TMR.sln -v q -nologo
xvfb-run -a dotnet test tests/Tests.csproj --no-build -nologo --logger "console;verbosity=minimal"
