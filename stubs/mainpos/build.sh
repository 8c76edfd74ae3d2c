#!/usr/bin/env bash
# Builds the User32.dll stand-in of the label tool (user32.c) and puts libUser32.so next to every built
# FENNENIA.MakeLabels.exe, where Mono looks for it, together with the System.Speech stand-in that
# ComBusinessLayer needs there (built by stubs/System.Speech/build.sh). The main POS it talks to is
# mainpos.py (started by the tests, or by hand as the README says).
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p bin
gcc -shared -fPIC -O2 -Wall -o bin/libUser32.so user32.c
[ -f ../System.Speech/bin/System.Speech.dll ] || bash ../System.Speech/build.sh
find ../.. -path ../../stubs -prune -o -name FENNENIA.MakeLabels.exe -path '*/bin/*' -print 2>/dev/null | while read -r exe; do
  cp bin/libUser32.so ../System.Speech/bin/System.Speech.dll "$(dirname "$exe")/"
done
