#!/usr/bin/env bash
# Builds libZYTKCardholderVerifyByThird.so, the stand-in for the ZhengYuan card reader DLL ZYTKCardholderVerifyByThird.dll
# (zytk_card.c), into the output folders of ComBusinessLayer and of the tests, where Mono looks for it.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
tmp="$(mktemp -d)"
trap 'rm -rf "$tmp"' EXIT
gcc -shared -fPIC -O1 -Wall -o "$tmp/libZYTKCardholderVerifyByThird.so" "$here/zytk_card.c"
for out in "$root/008_ComBusinessLayer/bin/Debug" "$root/tests/bin/Debug"; do
  [ -d "$out" ] && cp "$tmp/libZYTKCardholderVerifyByThird.so" "$out/"
done
exit 0
