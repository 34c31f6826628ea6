#!/usr/bin/env bash
# Starts the phone's stand-ins that run beside the programs, on the current X display:
# the shell that activates windows (bin/phone-shell) and the notification system that runs
# the scheduled programs (stubs/run-schedule.sh). Ends both when it ends.
here=$(cd "$(dirname "$0")" && pwd)
"$here/../bin/phone-shell" &
trap 'kill $! 2>/dev/null' EXIT
"$here/run-schedule.sh"
