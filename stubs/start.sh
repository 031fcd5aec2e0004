#!/usr/bin/env bash
# Starts one of the programs with its stand-ins beside it (see stubs/standins.sh and the README):
#   bash stubs/start.sh datalogger     the Data Logger, with the version service, explorer.exe and
#                                      a PDF printer
#   bash stubs/start.sh obmeno         the OBMENO Interface, with the OBMENO broker
# The device simulator (stubs/device) answers on COM1 in the program's folder, or on the port
# named by DEVICE_PORT; DEVICE_TESTS names another tests file.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
. "$root/stubs/standins.sh"
case "${1:-}" in
    datalogger) project=MiniPlusC_ ;;
    obmeno) project=MiniPlusOBMENO ;;
    *) echo "usage: $0 datalogger|obmeno" >&2; exit 2 ;;
esac

dotnet build "$root/MiniPlus.sln" -nologo -v quiet
app="$root/src/$project/bin/Debug/net48"

python3 "$root/stubs/device/simulator.py" --dir "$app" --port "${DEVICE_PORT:-COM1}" \
    --tests "${DEVICE_TESTS:-$root/stubs/device/tests.json}" &
device=$!
trap 'kill $device' EXIT

cd "$app"
preload_tty_shim
case "$1" in
    datalogger)
        start_pdf_printer
        start_version_service "${VERSION_TABLE:-$root/stubs/version-service/versions.json}"
        trust_standin_ca
        # The update check posts to api.vendor.example, which answers here, and opens the
        # download page through explorer.exe.
        PATH="$root/stubs/explorer:$PATH" with_hosts_here api.vendor.example mono MiniPlusC_.exe ;;
    obmeno)
        start_obmeno_broker "$app"
        trust_standin_ca
        # The certs\ paths in the code resolve under Mono with MONO_IOMAP; the internet check
        # pings google.com, which answers here.
        MONO_IOMAP=all with_hosts_here google.com mono MiniPlusOBMENO.exe ;;
esac
