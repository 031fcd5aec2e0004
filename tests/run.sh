#!/usr/bin/env bash
# Builds and runs all tests under Xvfb, with the stand-ins they need (stubs/standins.sh): the
# OBMENO broker, with the site's certs folder beside the test assembly; the version service,
# answering from a table the tests write, and explorer.exe; the PDF printer (the print test reads
# what it prints in PRINTED, ~/PDF of this user); the test CA trusted for the tests'
# HOME (tests/MiniPlus.Tests/test.runsettings); google.com and api.vendor.example answering on
# this machine. The device tests start the simulator of stubs/device themselves; Mono's
# SerialPort needs the modem-line shim preloaded to open its pseudo-terminal.
set -euo pipefail
cd "$(dirname "$0")/.."
. stubs/standins.sh
start_obmeno_broker tests/MiniPlus.Tests/bin/Debug/net48
cp stubs/version-service/versions.json "$STANDINS/test-versions.json"
start_version_service "$STANDINS/test-versions.json"
start_pdf_printer
# The tests' HOME starts empty each run: Mono's file dialog reopens in the folder it last showed,
# and where an earlier run's folder is gone it opens at Desktop and ignores a typed path.
rm -rf /tmp/miniplus-tests-home
trust_standin_ca /tmp/miniplus-tests-home
preload_tty_shim
export PRINTED="$HOME/PDF" MONO_IOMAP=all PATH="$PWD/stubs/explorer:$PATH"
with_hosts_here "google.com api.vendor.example" xvfb-run -a dotnet test MiniPlus.sln
