#!/usr/bin/env bash
# Builds the System.Speech stand-in (Mono ships no System.Speech.dll) and puts it next to the
# assemblies that use it: the test output and the 001-004 app outputs, when those folders exist.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
pkgs=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
ref="$pkgs/microsoft.netframework.referenceassemblies.net48/1.0.3/build/.NETFramework/v4.8/System.Speech.dll"
out="$here/bin"
mkdir -p "$out"
sn -q -e "$ref" "$out/System.Speech.pub" >/dev/null
mcs -nologo -target:library -delaysign+ -keyfile:"$out/System.Speech.pub" -out:"$out/System.Speech.dll" "$here/SpeechSynthesizer.cs"
for dir in "$root/tests/bin/Debug" "$root"/00[1-4]_*/bin/Debug; do
    [ -d "$dir" ] && cp "$out/System.Speech.dll" "$dir/"
done
exit 0
