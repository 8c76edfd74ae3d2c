#!/usr/bin/env bash
# Builds the device stand-ins: posdev (network / serial receipt printer, cash drawer, customer display and
# card terminal on loopback or a pseudo-terminal) and libHSDisplay.so (HSDisplay.dll), into the output folders
# of ComBusinessLayer and of the tests.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
tmp="$(mktemp -d)"
trap 'rm -rf "$tmp"' EXIT
gcc -O1 -Wall -o "$tmp/posdev" "$here/posdev.c" -lutil
gcc -shared -fPIC -O1 -Wall -o "$tmp/libHSDisplay.so" "$here/hsdisplay.c"
for out in "$root/008_ComBusinessLayer/bin/Debug" "$root/tests/bin/Debug"; do
  if [ -d "$out" ]; then
    for f in posdev libHSDisplay.so; do
      # copy then rename: the old file may still be running or mapped
      cp "$tmp/$f" "$out/.$f.new" && mv -f "$out/.$f.new" "$out/$f"
    done
  fi
done
exit 0
