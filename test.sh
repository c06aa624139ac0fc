#!/usr/bin/env bash
# Installs what the build and the tests need, builds everything, starts the SQL Server stand-in
# with fresh databases and runs the tests under Mono and Xvfb. Last line: "N passed, N failed".
set -u
cd "$(dirname "$0")"
missing=""
for p in mono-devel mono-csharp-shell libmono-system-windows-forms4.0-cil libmono-system-data4.0-cil xvfb xauth gcc; do
  dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $missing || exit 1
fi
dotnet build Lorveto.sln || exit 1
csharp stubs/registry/cpu.cs || exit 1

bash stubs/SqlServer/start.sh 14330 > stubs/SqlServer/server.log 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 60); do (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null && break; sleep 1; done

log=$(mktemp)
(cd tests/Lorveto.Tests/bin/Debug/net48 && MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" \
  mono xunit.console.exe Lorveto.Tests.dll -noappdomain) 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$log" | tail -1)
set -- $(echo "$summary" | tr -dc '0-9 ')
total=${1:-0} errors=${2:-0} failed=${3:-0} skipped=${4:-0}
[ "$total" -gt 0 ] || rc=1
echo "$((total - errors - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
exit $rc
