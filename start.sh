#!/usr/bin/env bash
# Starts the services stand-in and the app in the phone host; type host commands (see README).
set -euo pipefail
cd "$(dirname "$0")"
port="${KTV_PORT:-5080}"
dotnet build KTV.slnx -v q -nologo >&2
dotnet stubs/KtvServices/bin/Debug/net10.0/KtvServices.dll --urls "http://127.0.0.1:$port" >/dev/null 2>&1 &
services=$!
trap 'kill $services 2>/dev/null' EXIT
until (echo > "/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
http_proxy="http://127.0.0.1:$port" mono stubs/PhoneHost/bin/Debug/net48/PhoneHost.exe
