#!/usr/bin/env bash
# SNTP server for runs and tests: Debian's chrony answering on 127.0.0.1:123 only, with a
# local clock (stratum 8) and without touching the system clock (-x).
# usage: chrony.sh start DIR | stop DIR   (DIR holds its config, pid and drift files)
set -e
dir=${2:?usage: chrony.sh start|stop DIR}
case "$1" in
  start)
    mkdir -p "$dir"
    [ -f "$dir/chronyd.pid" ] && kill -0 "$(cat "$dir/chronyd.pid")" 2>/dev/null && exit 0
    cat > "$dir/chrony.conf" <<EOC
bindaddress 127.0.0.1
allow 127.0.0.1
local stratum 8
cmdport 0
pidfile $dir/chronyd.pid
driftfile $dir/drift
EOC
    chronyd -x -f "$dir/chrony.conf"
    for i in $(seq 50); do [ -s "$dir/chronyd.pid" ] && exit 0; sleep 0.1; done
    echo "chronyd did not start" >&2; exit 1 ;;
  stop)
    [ -f "$dir/chronyd.pid" ] && kill "$(cat "$dir/chronyd.pid")" 2>/dev/null || true
    rm -f "$dir/chronyd.pid" ;;
  *) echo "usage: chrony.sh start|stop DIR" >&2; exit 2 ;;
esac
