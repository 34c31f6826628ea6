#!/usr/bin/env bash
# Stand-in for the phone's notification system: while it runs, it starts each program whose
# time in $HOME/.wmdevice/schedule (written by the CeRunAppAtTime stand-in) has come, as
# "mono <program> AppRunAtTime", and drops that line. Started beside the programs; tests never start it.
schedule="$HOME/.wmdevice/schedule"
while sleep 2; do
  [ -s "$schedule" ] || continue
  now=$(date '+%Y-%m-%d %H:%M:%S')
  while IFS=$'\t' read -r when program; do
    if [[ -n "$program" && ! "$when" > "$now" ]]; then
      grep -vxF "$when"$'\t'"$program" "$schedule" > "$schedule.run"; mv -f "$schedule.run" "$schedule"
      echo "run-schedule: $now starting $program AppRunAtTime"
      mono "$program" AppRunAtTime &
    fi
  done < "$schedule"
done
