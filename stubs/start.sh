#!/usr/bin/env bash
# Starts the program on this machine: builds what is missing, registers the stand-ins as their
# installers would, starts the FiRe stand-in, drops the sample plug-in into PlugIns, and runs the
# program with Mono (under xvfb-run when no display is set). The FiRe stand-in stops with it.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
dotnet build ProductSupportToolForStore.slnx -v q -nologo
app="$root/src/Applications/ProductSupportToolForStore/bin/Debug/net48"
programs="$root/stubs/OutsideProgram/bin/Debug/net48"
cp examples/SamplePlugIn/bin/Debug/net48/SamplePlugIn.dll "$app/PlugIns/"

# Mono keeps the registry in files; a folder of the user's own needs no root.
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$HOME/.mono/registry}"
mono stubs/Registration/bin/Debug/net48/Registration.exe "$programs/Fuse" "$programs/MultiImeiReader" "$app/Papi"

mono stubs/FiReServer/bin/Debug/net48/FiReServer.exe stubs/FiReServer/Packages http://127.0.0.1:8642/teltalor/TeltaLor/ > /dev/null &
fire=$!
trap 'kill $fire' EXIT

export PHONES_FILE="${PHONES_FILE:-$root/stubs/StandIns/Phones/devices.xml}"
export PATH="$programs/Explorer:$PATH"
if [ -n "${DISPLAY:-}" ]; then
  mono "$app/ProductSupportToolForStore.exe"
else
  xvfb-run -a -s "-screen 0 1280x1024x24" mono "$app/ProductSupportToolForStore.exe"
fi
