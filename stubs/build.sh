#!/usr/bin/env bash
# Builds the native stand-ins into stubs/bin; the managed ones (System.ServiceModel.Discovery,
# ServiceRunner) are built there by dotnet build, with the solution.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p bin
gcc -shared -fPIC -O2 -Wall -o bin/libkernel32.so kernel32/kernel32.c
gcc -shared -fPIC -O2 -Wall -o bin/libdocengine.so docengine/docengine.c
