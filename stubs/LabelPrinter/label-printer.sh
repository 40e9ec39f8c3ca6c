#!/usr/bin/env bash
# Stand-in for the serial label printer: a pseudo-terminal whose path is the printer's port, and
# every byte sent to it is appended to a file a run can read.
#   label-printer.sh [port, default /tmp/ttyLABEL] [received file, default /tmp/label-printer.txt]
set -eu
port=${1:-/tmp/ttyLABEL}
received=${2:-/tmp/label-printer.txt}
socat -u pty,raw,echo=0,link="$port" OPEN:"$received",creat,append &
pid=$!
trap 'kill $pid 2>/dev/null || true' EXIT
for i in $(seq 50); do [ -e "$port" ] && break; sleep 0.1; done
# Holding the line open keeps the printer up between print jobs.
exec 3<>"$port"
wait $pid
