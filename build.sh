#!/usr/bin/env bash
# Builds everything and runs all tests; the last line is "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# The GEOS_ET stand-in; BraviTra.csproj copies it next to BraviTra.dll.
gcc -shared -fPIC -O2 -o stubs/GEOS_ET/libGEOS_ET.so stubs/GEOS_ET/GEOS_ET.c
dotnet build tests/Tests.csproj -nologo -v q -clp:ErrorsOnly
# The host program that runs the plug-in (see README).
dotnet build stubs/GeoMediaHost/GeoMediaHost.csproj -nologo -v q -clp:ErrorsOnly
out=tests/bin/Debug/net48
set +e
xvfb-run -a mono "$(cat $out/runner.path)" $out/Tests.dll -noappdomain -xml $out/results.xml
status=$?
set -e
python3 - "$out/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
runs = ET.parse(sys.argv[1]).getroot().findall('assembly')
passed = sum(int(a.get('passed')) for a in runs)
failed = sum(int(a.get('failed')) + int(a.get('errors', 0)) for a in runs)
print(f'{passed} passed, {failed} failed')
PY
exit $status
