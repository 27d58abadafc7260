#!/usr/bin/env bash
# Builds the drive stand-in (DriveStandIn.exe) and the pty modem-line library into stubs/bin.
set -e
cd "$(dirname "$0")"
mkdir -p bin
mcs -nologo -out:bin/DriveStandIn.exe DriveStandIn.cs
gcc -shared -fPIC -o bin/libptymodem.so ptymodem.c -ldl
