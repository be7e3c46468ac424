#!/usr/bin/env bash
# Builds every project of Seltezo.sln and runs the xunit tests under Mono (in a virtual display),
# installing what a fresh machine lacks (Debian packages; NuGet packages come with the restore).
# Ends with the line "N passed, N failed"; exits non-zero when a test fails.
set -euo pipefail
cd "$(dirname "$0")"
need=()
command -v mono >/dev/null || need+=(mono-devel)
command -v xvfb-run >/dev/null || need+=(xvfb xauth)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y "${need[@]}"
fi
export MONO_IOMAP=all
dotnet build Seltezo.sln -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
result=$(mktemp --suffix=.xml)
status=0
(cd bin && xvfb-run -a mono "$runner" Seltezo.Tests.dll -noshadow -xml "$result") || status=$?
python3 - "$result" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find("assembly")
print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors', '0'))} failed")
PY
exit $status
