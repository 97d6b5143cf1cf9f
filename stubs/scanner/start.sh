#!/bin/bash
# Starts the serial scanner stand-in: a socat pty pair whose program end is $SCANNER_PORT
# (default /dev/ttyUSB9, listed by SerialPort.GetPortNames) and whose device end is
# $SCANNER_DEV (default /tmp/scanner-dev), and ScannerStub.exe on the device end. The state
# file is $SCANNER_STATE (default: scanner-state.bin beside the exe). PIDs go to
# /tmp/scanner-stub.pids; stop with stop.sh. Run the LS program with
# LD_PRELOAD=<this folder>/bin/Release/libptyioctl.so so its SerialPort can open the pty.
set -e
cd "$(dirname "$0")"
PORT=${SCANNER_PORT:-/dev/ttyUSB9}
DEV=${SCANNER_DEV:-/tmp/scanner-dev}
EXE=bin/Release/ScannerStub.exe
[ -f "$EXE" ] || dotnet build ScannerStub.csproj -c Release >/tmp/scanner-build.log
bash stop.sh
socat pty,raw,echo=0,link="$PORT" pty,raw,echo=0,link="$DEV" >/tmp/scanner-socat.log 2>&1 &
SOCAT=$!
for i in $(seq 50); do [ -e "$DEV" ] && [ -e "$PORT" ] && break; sleep 0.1; done
mono "$EXE" "$DEV" ${SCANNER_STATE:+"$SCANNER_STATE"} >/tmp/scanner-stub.log 2>&1 &
STUB=$!
echo "$SOCAT $STUB" >/tmp/scanner-stub.pids
for i in $(seq 100); do grep -q '^ready' /tmp/scanner-stub.log && break; sleep 0.1; done
grep -q '^ready' /tmp/scanner-stub.log || { echo "scanner stand-in did not start" >&2; cat /tmp/scanner-stub.log >&2; exit 1; }
echo "scanner stand-in on $PORT (device end $DEV), pids socat=$SOCAT stub=$STUB"
