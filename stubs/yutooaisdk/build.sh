#!/usr/bin/env bash
# Builds the yutooaisdk.exe stand-in (managed, net48) into stubs/yutooaisdk/bin/Debug/;
# the AlviTra tests copy that folder as the work path they hand to CyraTroAiGrpcService.RunProcess.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build yutooaisdk.csproj -nologo -v q -clp:ErrorsOnly
