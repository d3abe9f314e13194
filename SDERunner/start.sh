#!/usr/bin/env bash
# Starts SDERunner with a Mono registry folder (MONO_REGISTRY_PATH) whose Visual Studio 15.0 key
# (the Wow6432Node path) has InstallDir naming the devenv.exe stand-in in stubs/.
set -eu
root=$(cd "$(dirname "$0")/.." && pwd)
[ -f "$root/SDERunner/bin/Debug/SDERunner.exe" ] || dotnet build "$root/Backend.slnx" -nologo -v q
reg=$(mktemp -d)
key=$reg/LocalMachine/software/wow6432node/microsoft/visualstudio/15.0
mkdir -p "$key"
echo "<values><value name=\"InstallDir\" type=\"string\">$root/stubs/devenv/bin/Debug/</value></values>" > "$key/values.xml"
MONO_REGISTRY_PATH=$reg mono "$root/SDERunner/bin/Debug/SDERunner.exe"
sleep 1
