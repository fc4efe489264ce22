#!/usr/bin/env bash
# Builds the installer, writes the packed installer out/Setup.exe (the exe, the package zip, the
# zip's length as a little-endian Int32) and starts it with the given arguments, e.g. -LANGUAGE:ENG.
set -e
cd "$(dirname "$0")"
dotnet build src -c Release -nologo -v q
rm -rf out && mkdir out
zip -qj out/Archive.zip stubs/RUN.CS
zip -qj out/package.zip stubs/UCORE32.DLL src/LOCALE.CS out/Archive.zip
n=$(stat -c %s out/package.zip)
cat src/bin/Release/net48/UnionOfflineInstaller.exe out/package.zip > out/Setup.exe
printf "$(printf '\\x%02x' $((n & 255)) $((n >> 8 & 255)) $((n >> 16 & 255)) $((n >> 24 & 255)))" >> out/Setup.exe
MONO_IOMAP=all exec mono out/Setup.exe "$@"
