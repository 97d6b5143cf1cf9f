#!/bin/bash
# Stops the serial scanner stand-in started by start.sh (the PIDs in /tmp/scanner-stub.pids).
[ -f /tmp/scanner-stub.pids ] || exit 0
for p in $(cat /tmp/scanner-stub.pids); do
  grep -qa -e socat -e ScannerStub /proc/"$p"/cmdline 2>/dev/null && kill "$p"
done
for p in $(cat /tmp/scanner-stub.pids); do
  for i in $(seq 30); do kill -0 "$p" 2>/dev/null || break; sleep 0.1; done
done
rm -f /tmp/scanner-stub.pids
