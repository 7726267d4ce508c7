#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under mono (in Xvfb where there is no display).
set -eo pipefail
cd "$(dirname "$0")"
if [ "$1" != --tests-only ]; then
  dotnet build CymeVan.sln -c Release -nologo -v q
  [ -z "$DISPLAY" ] && exec xvfb-run -a bash "$0" --tests-only
fi
runner="$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe"
log=/tmp/xunit.$$.log
passed=0 failed=0 skipped=0
# One mono process a test class, one class at a time (WinForms under Mono crashes when forms are built on
# several threads at once). libgdiplus/pango can also crash the whole runtime natively (heap corruption while
# fonts are freed on the finalizer thread): a class whose process ends without xunit's summary is run again,
# up to three times. A failing test is never run again. -verbose names each test as it starts; timeout ends a
# process that a test left waiting on a dialog.
for class in $(grep -ho "public class [A-Za-z0-9]*Tests\b" tests/*.cs | awk '{print "Tests." $3}'); do
  for try in 1 2 3; do
    timeout 600 mono "$runner" tests/bin/Release/net48/Tests.dll -noshadow -parallel none -verbose -class "$class" 2>&1 | tee $log || true
    line=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" $log | tail -1 || true)
    [ -n "$line" ] && break
    echo "$class: the test process ended without a summary (try $try of 3)"
  done
  if [ -z "$line" ]; then failed=$((failed + 1)); continue; fi
  total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line"); f=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
  e=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line"); s=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
  passed=$((passed + total - f - s)); failed=$((failed + f + e)); skipped=$((skipped + s))
done
rm -f $log
echo "$passed passed, $failed failed, $skipped skipped"
[ "$passed" -gt 0 ] && [ "$failed" -eq 0 ]
