#!/usr/bin/env bash
# Starts the program under Mono with what it needs from stubs/:
#   bash start.sh <login name> <password> <screen> [arguments]
# The SQL Server stand-in is started (fresh databases) unless one already answers on 127.0.0.1,14330;
# without a DISPLAY the program runs under Xvfb.
cd "$(dirname "$0")"
if ! (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null; then
  bash stubs/SqlServer/start.sh 14330 > stubs/SqlServer/server.log 2>&1 &
  for i in $(seq 60); do (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null && break; sleep 1; done
fi
csharp stubs/registry/cpu.cs
cd 002_Lorveto6/bin/Debug/net48
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then exec mono Lorveto.6.exe "$@"; else exec xvfb-run -a mono Lorveto.6.exe "$@"; fi
