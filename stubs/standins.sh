# Stand-ins for the hosts the programs talk to, shared by stubs/start.sh and tests/run.sh (sourced,
# not run). Their certificates, settings and logs live in $STANDINS.
export STANDINS=${STANDINS:-/tmp/miniplus-standins}
STUBS=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
OBMENO_SITE=4711
OBMENO_PREFIX=obmeno

# The modem-line shim of stubs/device, built and preloaded (LD_PRELOAD) into what runs after.
preload_tty_shim() {
    gcc -shared -fPIC -o "$STUBS/device/ttyshim.so" "$STUBS/device/ttyshim.c" -ldl
    export LD_PRELOAD="$STUBS/device/ttyshim.so"
}

# A certificate signed by the stand-ins' own test CA (made once), for a name and subjectAltName.
standin_cert() {
    mkdir -p "$STANDINS" && chmod 755 "$STANDINS"
    if [ ! -f "$STANDINS/ca.crt" ]; then
        openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=MiniPlus stand-in CA" \
            -keyout "$STANDINS/ca.key" -out "$STANDINS/ca.crt" 2>/dev/null
    fi
    if [ ! -f "$STANDINS/$1.crt" ]; then
        openssl req -newkey rsa:2048 -nodes -subj "/CN=$1" -keyout "$STANDINS/$1.key" \
            -out "$STANDINS/$1.csr" 2>/dev/null
        openssl x509 -req -days 3650 -in "$STANDINS/$1.csr" -CA "$STANDINS/ca.crt" \
            -CAkey "$STANDINS/ca.key" -CAcreateserial -extfile <(echo "subjectAltName=$2") \
            -out "$STANDINS/$1.crt" 2>/dev/null
        chmod 644 "$STANDINS/$1.key"    # mosquitto reads its key after dropping to its own user
    fi
}

# Mono trusts the test CA for the user whose HOME is given (default: this one).
trust_standin_ca() {
    HOME=${1:-$HOME} cert-sync --quiet --user "$STANDINS/ca.crt"
}

# The OBMENO broker: mosquitto on port 8883 of this machine with TLS, requiring a client
# certificate from the test CA. The site's certs folder (a 7-line .properties file and the PEM
# certificate and key) is written into the program folder given.
start_obmeno_broker() {
    standin_cert obmeno-broker "DNS:localhost,IP:127.0.0.1"
    standin_cert "$OBMENO_SITE" "DNS:site-$OBMENO_SITE"
    standin_cert backoffice "DNS:backoffice"
    cat > "$STANDINS/mosquitto.conf" <<CONF
pid_file $STANDINS/mosquitto.pid
log_dest file $STANDINS/mosquitto.log
listener 8883 localhost
cafile $STANDINS/ca.crt
certfile $STANDINS/obmeno-broker.crt
keyfile $STANDINS/obmeno-broker.key
require_certificate true
use_identity_as_username true
tls_version tlsv1.2
CONF
    if ! { [ -f "$STANDINS/mosquitto.pid" ] && kill -0 "$(cat "$STANDINS/mosquitto.pid")" 2>/dev/null; }; then
        # mosquitto writes these after dropping to its own user.
        touch "$STANDINS/mosquitto.log" "$STANDINS/mosquitto.pid"
        chmod 666 "$STANDINS/mosquitto.log" "$STANDINS/mosquitto.pid"
        mosquitto -d -c "$STANDINS/mosquitto.conf"
        for _ in $(seq 50); do (echo > /dev/tcp/127.0.0.1/8883) 2>/dev/null && break; sleep 0.1; done
    fi
    mkdir -p "$1/certs"
    cp "$STANDINS/$OBMENO_SITE.crt" "$STANDINS/$OBMENO_SITE.key" "$1/certs/"
    printf '%s\n' "host=localhost" "clientId=$OBMENO_SITE" "certificate=$OBMENO_SITE.crt" \
        "key=$OBMENO_SITE.key" "site=$OBMENO_SITE" "topicPrefix=$OBMENO_PREFIX" \
        "environment=stand-in" > "$1/certs/obmeno.properties"
}

# The vendor's version web service (stubs/version-service) on port 443 of this machine, with a
# certificate for api.vendor.example, answering from the version table given (read on every
# request). A service started before is stopped first.
start_version_service() {
    standin_cert api.vendor.example "DNS:api.vendor.example"
    if [ -f "$STANDINS/version-service.pid" ] && kill "$(cat "$STANDINS/version-service.pid")" 2>/dev/null; then
        while kill -0 "$(cat "$STANDINS/version-service.pid")" 2>/dev/null; do sleep 0.1; done
    fi
    python3 "$STUBS/version-service/service.py" --cert "$STANDINS/api.vendor.example.crt" \
        --key "$STANDINS/api.vendor.example.key" --table "$1" --log "$STANDINS/version-service.log" \
        < /dev/null >> "$STANDINS/version-service.out" 2>&1 &
    echo $! > "$STANDINS/version-service.pid"
    for _ in $(seq 50); do (echo > /dev/tcp/127.0.0.1/443) 2>/dev/null && break; sleep 0.1; done
}

# A printer: CUPS with Debian's cups-pdf as the default printer, PDF. Each job becomes a PDF in
# ~/PDF of the user who printed.
start_pdf_printer() {
    command -v cupsd > /dev/null || apt-get install -y --no-install-recommends cups printer-driver-cups-pdf
    pgrep -x cupsd > /dev/null || cupsd
    for _ in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.1; done
    lpstat -p PDF > /dev/null 2>&1 ||
        lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
    lpadmin -d PDF
}

# Runs a command with the names given mapped to 127.0.0.1, for that run only: in a mount
# namespace of its own, a copy of /etc/hosts is mounted over it.
with_hosts_here() {
    local names=$1; shift
    { cat /etc/hosts; echo "127.0.0.1 $names"; } > "$STANDINS/hosts"
    unshare -m sh -c 'mount --bind "$0" /etc/hosts && exec "$@"' "$STANDINS/hosts" "$@"
}
