#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under mono (in Xvfb where there is no display).
set -eo pipefail
cd "$(dirname "$0")"
dotnet build CymeVan.sln -c Release -nologo -v q
runner="$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe"
run=(mono "$runner" tests/bin/Release/net48/Tests.dll -noshadow -parallel none)
[ -z "$DISPLAY" ] && run=(xvfb-run -a "${run[@]}")
set +e
"${run[@]}" | tee /tmp/xunit.$$.log
rc=${PIPESTATUS[0]}
set -e
line=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" /tmp/xunit.$$.log | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line"); failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
rm -f /tmp/xunit.$$.log
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
# Once the summary is out the verdict is the summary's (Mono may still crash while shutting down WinForms).
[ -n "$line" ] && rc=$(( failed + errors > 0 ? 1 : 0 ))
exit $rc
