#!/usr/bin/env bash
# The tests: under Xvfb with a window manager, with the stand-in built and the pty library
# preloaded (the network tests start the stand-in and socat themselves).
set -e
cd "$(dirname "$0")/.."
bash stubs/build.sh
export TRITEX_STANDIN=$PWD/stubs/bin/DriveStandIn.exe
export LD_PRELOAD=$PWD/stubs/bin/libptymodem.so
export MONO_IOMAP=all
xvfb-run -a sh -c 'openbox & dotnet test tests/Tritex.Tests.csproj'
