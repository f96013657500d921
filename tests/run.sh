#!/usr/bin/env bash
# Builds the library with its tests and runs them under Mono with xunit's console runner.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/OfflineInterOp.Tests/OfflineInterOp.Tests.csproj -c Release -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/OfflineInterOp.Tests/bin/Release/net48/OfflineInterOp.Tests.dll "$@"
