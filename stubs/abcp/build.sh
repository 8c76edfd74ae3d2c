#!/usr/bin/env bash
# Builds the ABCP stand-ins: libabcp.so (the cashier service library, abcp.c) and libabcploader.so (kernel32
# LoadLibrary/GetProcAddress/FreeLibrary, loader.c) into the output folders of ComBusinessLayer and of the tests.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
tmp="$(mktemp -d)"
trap 'rm -rf "$tmp"' EXIT
gcc -shared -fPIC -O1 -Wall -o "$tmp/libabcp.so" "$here/abcp.c"
gcc -shared -fPIC -O1 -Wall -o "$tmp/libabcploader.so" "$here/loader.c" -ldl
for out in "$root/008_ComBusinessLayer/bin/Debug" "$root/tests/bin/Debug"; do
  [ -d "$out" ] && cp "$tmp/libabcp.so" "$tmp/libabcploader.so" "$out/"
done
exit 0
