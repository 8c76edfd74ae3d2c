#!/usr/bin/env bash
# Builds the ZMPrnSaleDLL / ZMPrnSaleBillDLL stand-in (zmprnsale.c) and puts libZMPrnSaleDLL.so and
# libZMPrnSaleBillDLL.so next to every built SeviceLayer.dll, where Mono looks for them.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p bin
gcc -shared -fPIC -O2 -Wall -o bin/libZMPrnSaleDLL.so zmprnsale.c
cp bin/libZMPrnSaleDLL.so bin/libZMPrnSaleBillDLL.so
find ../.. -path ../../stubs -prune -o -name SeviceLayer.dll -path '*/bin/*' -print 2>/dev/null | while read -r dll; do
  cp bin/libZMPrnSaleDLL.so bin/libZMPrnSaleBillDLL.so "$(dirname "$dll")/"
done
