#!/usr/bin/env bash
# Builds everything and runs the tests under Mono in Xvfb; prints "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build CONNX.slnx -nologo -v q || exit 1
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
result=tests/bin/results.xml
# The tests' own home (My Data Sources, the user registry) and machine registry.
scratch=$(mktemp -d)
mkdir -p "$scratch/machine"
HOME="$scratch" MONO_REGISTRY_PATH="$scratch/machine" timeout 900 xvfb-run -a mono --debug "$runner" tests/bin/Debug/net48/ObmeVex.Tests.dll -noshadow -parallel none -xml "$result" "$@"
code=$?
python3 - "$result" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
PY
exit $code
