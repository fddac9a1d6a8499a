#!/usr/bin/env bash
# Starts the program here: the server stand-in on loopback, then the host stand-in (the phone's part) against it.
# Usage: bash stubs/start.sh [port] [host arguments, e.g. --push '{...}']
set -e
cd "$(dirname "$0")/.."
port=${1:-5080}; shift || true
dotnet build stubs/QuavoNo.Server --artifacts-path artifacts -v q -nologo
dotnet build stubs/QuavoNo.Host --artifacts-path artifacts -v q -nologo
dotnet artifacts/bin/QuavoNo.Server/debug/QuavoNo.Server.dll "$port" > artifacts/server.log 2>&1 &
server=$!
trap 'kill $server' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.5; done
dotnet artifacts/bin/QuavoNo.Host/debug/QuavoNo.Host.dll "http://127.0.0.1:$port" "$@" 2>> artifacts/host.log
