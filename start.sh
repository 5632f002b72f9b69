#!/usr/bin/env bash
# Builds and starts the configuration program under Mono (it needs an X display).
set -e
cd "$(dirname "$0")"
dotnet build -v q 001_SeaMacConfig/SeaMacConfig.csproj
exec mono 001_SeaMacConfig/bin/Debug/net48/SeaMacConfig.exe
