#!/usr/bin/env bash
# Starts a program of the project under Mono, after `dotnet build PackageTrackerMobile.sln`:
#   ./start.sh device      the device program, against the IPSync stand-in (started if needed)
#   ./start.sh installer   the desktop installer, against the stand-in and the stand-in device
#                          folder RAPI_DEVICE (default: Device beside the installer, created here)
#   ./start.sh server      the IPSync stand-in alone
# Without a display it runs on Xvfb.
set -eu
# The programs build Windows paths with backslashes; Mono maps them.
export MONO_IOMAP=all
top=$(cd "$(dirname "$0")" && pwd)
server="$top/stubs/IPSyncServer/bin/Debug/IPSyncServer.exe"
port=${IPSYNC_PORT:-8731}

answers() { (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; }
start_server() {
  answers && return 0
  mono "$server" "$port" &
  for i in $(seq 50); do answers && return 0; sleep 0.2; done
}
display() {
  if [ -z "${DISPLAY:-}" ]; then
    Xvfb :90 -screen 0 1024x768x24 >/dev/null 2>&1 &
    export DISPLAY=:90
    sleep 1
  fi
}

case "${1:-device}" in
  server) exec mono "$server" "$port" ;;
  device)
    start_server
    display
    cd "$top/Pelmevia.PackageTracker.Mobile/bin/Debug"
    exec mono Pelmevia.PackageTracker.Mobile.exe ;;
  installer)
    start_server
    display
    cd "$top/Pelmevia.PackageTracker.MobileInstaller/bin/Debug"
    export RAPI_DEVICE=${RAPI_DEVICE:-$PWD/Device}
    mkdir -p "$RAPI_DEVICE"
    exec mono Pelmevia.PackageTracker.MobileInstaller.exe ;;
  *) echo "usage: $0 [device|installer|server]"; exit 2 ;;
esac
