#!/usr/bin/env bash
# Builds the serial-scale stand-in (scale, a pty frame feeder) and libttyshim.so into the output folders of
# ElecGetWeight and of the tests.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
monolib="$(dirname "$(readlink -f "$(command -v mono)")")/../lib"
tmp="$(mktemp -d)"
trap 'rm -rf "$tmp"' EXIT
gcc -O1 -o "$tmp/scale" "$here/scale.c" -lutil -lm
gcc -shared -fPIC -O1 -o "$tmp/libttyshim.so" "$here/ttyshim.c" -ldl -Wl,--no-as-needed -L"$monolib" -L/usr/lib -lMonoPosixHelper
for out in "$root/009_ElecGetWeight/bin/Debug" "$root/tests/bin/Debug"; do
  [ -d "$out" ] && cp "$tmp/scale" "$tmp/libttyshim.so" "$out/"
done
exit 0
