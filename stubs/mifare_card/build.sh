#!/usr/bin/env bash
# Builds the member-card reader stand-in (mifare_card.c) as libMifareOneDLL.so and libNKSCardReader.so, for the
# reader DLLs MifareOneDLL.dll and NKSCardReader.dll, into the output folders of ComBusinessLayer and of the tests.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
tmp="$(mktemp -d)"
trap 'rm -rf "$tmp"' EXIT
gcc -shared -fPIC -O1 -Wall -o "$tmp/libMifareOneDLL.so" "$here/mifare_card.c"
cp "$tmp/libMifareOneDLL.so" "$tmp/libNKSCardReader.so"
for out in "$root/008_ComBusinessLayer/bin/Debug" "$root/tests/bin/Debug"; do
  [ -d "$out" ] && cp "$tmp/libMifareOneDLL.so" "$tmp/libNKSCardReader.so" "$out/"
done
exit 0
