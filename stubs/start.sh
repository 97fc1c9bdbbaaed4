#!/bin/sh
# Starts the app on the phone stand-in (stubs/Device), with the web service replacement when it is built.
# Builds nothing (run `dotnet build Melralor.sln` first). Commands go to stdin, one a line.
cd "$(dirname "$0")/.."
export HOME="$(mktemp -d)"
pid=
trap '[ -n "$pid" ] && kill $pid 2>/dev/null; rm -rf "$HOME"' EXIT
trap 'exit 1' INT TERM
service=stubs/TenderAppService/bin/Debug/net48/TenderAppService.exe
if [ -z "$TENDERAPP_URL" ] && [ -f "$service" ]; then
    port=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
    mono "$service" "$port" >/dev/null &
    pid=$!
    for i in 1 2 3 4 5 6 7 8 9 10; do
        python3 -c "import socket; socket.create_connection(('127.0.0.1', $port))" 2>/dev/null && break
        sleep 0.5
    done
    export TENDERAPP_URL="http://127.0.0.1:$port/com/TenderAppService.php"
fi
mono stubs/Device/bin/Debug/net48/Device.exe
