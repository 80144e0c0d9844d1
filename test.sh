#!/usr/bin/env bash
# Builds everything, starts the SampleService stand-in, runs all tests, then stops the stand-in.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build
dotnet stubs/SampleService/bin/Debug/net10.0/SampleService.dll --urls http://localhost:9999 &
service=$!
trap 'kill $service' EXIT
for _ in $(seq 60); do (: </dev/tcp/localhost/9999) 2>/dev/null && break; sleep 1; done
dotnet test --no-build
