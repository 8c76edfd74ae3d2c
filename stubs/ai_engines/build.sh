#!/usr/bin/env bash
# Builds the AI-engine stand-ins of 008 BYAIBusiness: libevdaren_sdk_x86.so (Mono maps evdaren_sdk_x86.dll to
# it) into the ComBusinessLayer and test output folders; BZAI/bzaiweigh.exe, BZAI/stopbzai.exe and
# CZLAI/CraftCata.exe (native programs that run ai_engines.py) into stubs/ai_engines/bin/, to be copied into
# the program folder. The servers themselves are ai_engines.py.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
tmp="$(mktemp -d)"
trap 'rm -rf "$tmp"' EXIT
mkdir -p "$tmp/BZAI" "$tmp/CZLAI"
gcc -shared -fPIC -O1 -o "$tmp/libevdaren_sdk_x86.so" "$here/evdaren_sdk.c"
exe() { gcc -O1 -DSCRIPT="\"$here/ai_engines.py\"" -D"$2" -o "$tmp/$1" "$here/engine_exe.c"; }
exe CZLAI/CraftCata.exe EXE_CZLAI
exe BZAI/bzaiweigh.exe EXE_BZAI_START
exe BZAI/stopbzai.exe EXE_BZAI_STOP
for out in "$root/008_ComBusinessLayer/bin/Debug" "$root/tests/bin/Debug"; do
  # copy then rename: a running test keeps the library it has mapped
  [ -d "$out" ] && cp "$tmp/libevdaren_sdk_x86.so" "$out/.libevdaren_sdk_x86.so.new" && mv -f "$out/.libevdaren_sdk_x86.so.new" "$out/libevdaren_sdk_x86.so"
done
mkdir -p "$here/bin"
rm -rf "$here/bin/BZAI" "$here/bin/CZLAI"
cp -r "$tmp/BZAI" "$tmp/CZLAI" "$here/bin/"
exit 0
