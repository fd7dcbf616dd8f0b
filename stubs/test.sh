#!/usr/bin/env bash
# Test command: builds the program and runs every test under Xvfb, with the SNTP server (chrony
# on 127.0.0.1:123) running for the time-sync test. Needs root (port links under /dev).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
run=$(mktemp -d)
trap '"$here/chrony.sh" stop "$run/chrony"; rm -rf "$run"' EXIT
"$here/chrony.sh" start "$run/chrony"
status=0
MONO_IOMAP=all xvfb-run -a dotnet test "$here/../tests/MT2503.Tests/MT2503.Tests.csproj" | tee "$run/test.log" || status=$?
# The runner's summary again as a plain closing line.
sed -nE 's/.*Failed: +([0-9]+), Passed: +([0-9]+), Skipped: +([0-9]+).*/\2 passed, \1 failed, \3 skipped/p' "$run/test.log"
exit $status
