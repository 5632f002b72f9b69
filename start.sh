#!/usr/bin/env bash
# Builds and starts the configuration program under Mono (it needs an X display).
set -e
cd "$(dirname "$0")"
# Devices are folders under $SEAMAC_DEVICES (README, Stand-ins); unless it is set, one stand-in
# device is made: SeaMAC1 of subtype 5104.
if [ -z "${SEAMAC_DEVICES:-}" ]; then
  export SEAMAC_DEVICES="${TMPDIR:-/tmp}/seamac-devices"
  mkdir -p "$SEAMAC_DEVICES/SeaMAC1"
  [ -f "$SEAMAC_DEVICES/SeaMAC1/subtype" ] || echo 5104 > "$SEAMAC_DEVICES/SeaMAC1/subtype"
fi
dotnet build -v q SeaMacConfig/SeaMacConfig.csproj
exec mono SeaMacConfig/bin/Debug/net48/SeaMacConfig.exe
