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
rm -f $out/results.xml
set +e
# One test at a time: Windows Forms under Mono takes one UI thread.
xvfb-run -a mono "$(cat $out/runner.path)" $out/Tests.dll -noappdomain -parallel none -xml $out/results.xml
status=$?
set -e
python3 - "$out/results.xml" <<'PY'
import os, sys, xml.etree.ElementTree as ET
if not os.path.exists(sys.argv[1]):
    print('0 passed, 1 failed')
    sys.exit(1)
runs = ET.parse(sys.argv[1]).getroot().findall('assembly')
passed = sum(int(a.get('passed')) for a in runs)
failed = sum(int(a.get('failed')) + int(a.get('errors', 0)) for a in runs)
print(f'{passed} passed, {failed} failed')
PY
exit $status
