#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests with xunit's console runner under Mono and Xvfb.
set -uo pipefail
cd "$(dirname "$0")"
dotnet build Tomate.Tests.csproj -c Release -nologo -v q || exit 1
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
xvfb-run -a -s "-screen 0 1600x1000x24" mono "$runner" bin/Release/net48/Tomate.Tests.dll -noshadow "$@" | tee /tmp/tomate-tests.log
rc=${PIPESTATUS[0]}
# One plain closing line: N passed, N failed.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/tomate-tests.log | tail -1 |
  { read -r t e f s && echo "$((t - e - f - s)) passed, $((e + f)) failed, $s skipped"; }
exit "$rc"
