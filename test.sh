#!/bin/bash
# Builds and starts everything (./start.sh), runs the tests against the running site, then stops
# every server that was started.
cd "$(dirname "$0")"
./start.sh || { ./stop.sh; exit 1; }
dotnet test tests/MediaTube.Tests/MediaTube.Tests.csproj
status=$?
./stop.sh
exit $status
