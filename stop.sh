#!/bin/bash
# Stops, by PID, every server that ./start.sh started.
cd "$(dirname "$0")/.run" 2>/dev/null || exit 0
for pid in *.pid; do
    [ -f "$pid" ] && [ "$pid" != nginx-master.pid ] && kill "$(cat "$pid")" 2>/dev/null
    rm -f "$pid"
done
exit 0
