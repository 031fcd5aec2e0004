#!/usr/bin/env bash
# Builds and runs all tests under Xvfb. The device tests start the simulator of stubs/device
# themselves; Mono's SerialPort needs the modem-line shim preloaded to open its pseudo-terminal.
set -euo pipefail
cd "$(dirname "$0")/.."
gcc -shared -fPIC -o stubs/device/ttyshim.so stubs/device/ttyshim.c -ldl
LD_PRELOAD="$PWD/stubs/device/ttyshim.so" xvfb-run -a dotnet test MiniPlus.sln
