#!/bin/bash
# Builds and starts everything (./start.sh), runs the tests against the running site, then stops
# every server that was started.
cd "$(dirname "$0")"
./start.sh || { ./stop.sh; exit 1; }
dotnet test tests/MediaTube.Tests/MediaTube.Tests.csproj | tee .run/test.log
status=${PIPESTATUS[0]}
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/\2 passed, \1 failed/p' .run/test.log | tail -1
./stop.sh
exit $status
