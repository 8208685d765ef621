#!/usr/bin/env bash
# Builds, tests and starts the parts under Mono, with the stand-ins of stubs/ in place.
#   ./run.sh build                  the stand-ins in stubs/ and every project of Backend.sln
#   ./run.sh test                   build, then run the tests (needs an X display: DISPLAY or xvfb-run)
#   ./run.sh service                start WarehouseService in the foreground (stubs' ServiceRunner, as mono-service)
#   ./run.sh stop                   stop it: OnStop closes both hosts
#   ./run.sh admin                  start the administration tool (needs an X display)
#   ./run.sh warehouse-example ARGS run the Warehouse library's example
#   ./run.sh document-example ARGS  run the document wrappers' example
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
stubs="$here/stubs/bin"
# The System.ServiceModel.Discovery stand-in, and the native stand-ins (libkernel32, libdocengine).
export MONO_PATH="$stubs${MONO_PATH:+:$MONO_PATH}"
export LD_LIBRARY_PATH="$stubs${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
lock="${TMPDIR:-/tmp}/WarehouseService.lock"
out() { echo "$here/$1/bin/Debug/net48"; }

command=${1:-}
shift || true
case "$command" in
  build)
    bash "$here/stubs/build.sh"
    dotnet build "$here/Backend.sln" -nologo -v q
    ;;
  test)
    "$0" build
    dotnet test "$here/tests/Tests.csproj" --no-build -nologo
    ;;
  service)
    exec mono "$stubs/ServiceRunner.exe" -l:"$lock" -d:"$(out WarehouseService)" WarehouseService.exe
    ;;
  stop)
    pid=$(cat "$lock")
    kill -TERM "$pid"
    while kill -0 "$pid" 2>/dev/null; do sleep 0.2; done
    ;;
  admin)
    cd "$(out PegaseProAdministration)"
    exec mono PegaseProAdministration.exe
    ;;
  warehouse-example)
    exec mono "$(out examples/WarehouseExample)/WarehouseExample.exe" "$@"
    ;;
  document-example)
    exec mono "$(out examples/DocumentExample)/DocumentExample.exe" "$@"
    ;;
  *)
    sed -n '2,9p' "$0" >&2
    exit 2
    ;;
esac
