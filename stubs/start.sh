#!/usr/bin/env bash
# Start script: builds the program, starts the SNTP server (chrony on 127.0.0.1:123), the module
# stand-in on a free /dev/ttyUSB<n> (control FIFO: $MODULE_CONTROL, default /tmp/module.ctl), then
# the program under Mono; stops what it started when the program exits.
# Needs root for the /dev link. Extra arguments go to the stand-in (e.g. --settings FILE).
set -e
here=$(cd "$(dirname "$0")" && pwd)
root=$(dirname "$here")
run=$(mktemp -d)
control=${MODULE_CONTROL:-/tmp/module.ctl}
dotnet build "$root/MT2503.csproj" -v q -nologo >/dev/null
cleanup() {
  [ -n "$module" ] && kill "$module" 2>/dev/null && wait "$module" 2>/dev/null
  "$here/chrony.sh" stop "$run/chrony"
  rm -rf "$run"
}
trap cleanup EXIT
"$here/chrony.sh" start "$run/chrony"
python3 "$here/module/module.py" --control "$control" "$@" > >(tee "$run/module.log") &
module=$!
for i in $(seq 50); do grep -q "module on" "$run/module.log" 2>/dev/null && break; sleep 0.1; done
MONO_IOMAP=all mono "$root/bin/Debug/net48/MT2503.exe"
