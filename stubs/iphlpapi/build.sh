#!/bin/sh
# Builds the iphlpapi.dll stand-in (libiphlpapi.so) into the folder given, e.g. bin.
set -e
out="${1:-bin}"
mkdir -p "$out"
cc -shared -fPIC -O2 -Wall -o "$out/libiphlpapi.so" "$(dirname "$0")/iphlpapi.c"
