#!/usr/bin/env bash
# The one command that builds every project and runs every test: bash tests/run.sh
# Starts what the tests need when it is not running yet (an X display, MariaDB); the tests
# start the stand-ins in stubs/ themselves. Ends with a line "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build All.slnx -c Release -nologo -v q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }
if [ -z "${DISPLAY:-}" ]; then
  shown=$(mktemp)
  Xvfb -displayfd 3 -screen 0 1280x1024x24 3>"$shown" >/dev/null 2>&1 &
  xvfb=$!
  trap 'kill $xvfb' EXIT
  for i in $(seq 50); do [ -s "$shown" ] && break; sleep 0.1; done
  export DISPLAY=:$(cat "$shown")
fi
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
preload=$(ls "$PWD"/stubs/scanner/bin/Release/libptyioctl.so 2>/dev/null || true)
passed=0; failed=0
for dll in tests/*/bin/Release/*.Tests.dll; do
  out=$(LD_PRELOAD="$preload" mono "$runner" "$dll" -noshadow 2>&1)
  echo "$out"
  line=$(echo "$out" | grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" | tail -1)
  if [ -z "$line" ]; then failed=$((failed + 1)); continue; fi
  t=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
  e=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
  f=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
  s=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
  passed=$((passed + t - f - s)); failed=$((failed + f + e))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
