#!/usr/bin/env bash
# Builds libtrans.so, the stand-in for the ICBC terminal library c:\ricom\trans.dll (trans.c), into the output
# folders of ComBusinessLayer and of the tests; ComBusinessLayer.dll.config maps the DLL name to it.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
tmp="$(mktemp -d)"
trap 'rm -rf "$tmp"' EXIT
gcc -shared -fPIC -O1 -Wall -o "$tmp/libtrans.so" "$here/trans.c"
for out in "$root/008_ComBusinessLayer/bin/Debug" "$root/tests/bin/Debug"; do
  [ -d "$out" ] && cp "$tmp/libtrans.so" "$out/"
done
exit 0
