#!/usr/bin/env bash
# Starts Tritex with the drive stand-in: the stand-in answers as one "TX Servo" drive (type 2)
# over Modbus TCP and UDP on 127.0.0.1:1502 and over Modbus RTU on the pty /tmp/ttyTritex
# (id 1, 19200 baud), and counts register 10 (Velocity) up by itself. Under Xvfb with a window
# manager unless DISPLAY is set. Everything stops when the program exits.
set -e
cd "$(dirname "$0")/.."
bash stubs/build.sh
dotnet build src/Tritex.csproj
socat pty,raw,echo=0,link=/tmp/ttyDrive pty,raw,echo=0,link=/tmp/ttyTritex &
SOCAT=$!
sleep 1
mono stubs/bin/DriveStandIn.exe --tcp 1502 --rtu /tmp/ttyDrive --name "TX Servo" --type 2 --ramp 10 < /dev/null &
STANDIN=$!
trap 'kill $STANDIN $SOCAT 2>/dev/null' EXIT
export MONO_IOMAP=all LD_PRELOAD=$PWD/stubs/bin/libptymodem.so
if [ -n "$DISPLAY" ]; then
	mono src/bin/Debug/net48/Tritex.exe
else
	xvfb-run -a sh -c 'openbox & mono src/bin/Debug/net48/Tritex.exe'
fi
