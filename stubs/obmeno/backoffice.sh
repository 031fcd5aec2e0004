#!/usr/bin/env bash
# Stand-in for the OBMENO back office, on the local broker of stubs/standins.sh:
#   bash stubs/obmeno/backoffice.sh send REGISTRATION TEST_NUMBER [STATE]
#       sends a work order (STATE defaults to open) to <prefix>/in/<site>
#   bash stubs/obmeno/backoffice.sh results
#       prints the results the program publishes on <prefix>/out/<site>, as they come
set -euo pipefail
. "$(dirname "$0")/../standins.sh"
tls=(-h localhost -p 8883 --cafile "$STANDINS/ca.crt" --cert "$STANDINS/backoffice.crt" --key "$STANDINS/backoffice.key")
case "${1:-}" in
    send)
        mosquitto_pub "${tls[@]}" -t "$OBMENO_PREFIX/in/$OBMENO_SITE" \
            -m "{\"testNumber\": \"$3\", \"workOrderState\": \"${4:-open}\", \"vehicle\": {\"vrm\": \"$2\"}}" ;;
    results)
        mosquitto_sub "${tls[@]}" -t "$OBMENO_PREFIX/out/$OBMENO_SITE" "${@:2}" ;;
    *)
        echo "usage: $0 send REGISTRATION TEST_NUMBER [STATE] | results" >&2; exit 2 ;;
esac
