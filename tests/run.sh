#!/usr/bin/env bash
# Builds the plug-in, the stand-ins, the start and the tests, then runs each test in a test host of its own:
# Mono's WinForms does not bear the windows and threads of many host starts in one process.
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build tests/Tests.csproj -v q -nologo | grep -E "error|rror\(s\)"
[ "${PIPESTATUS[0]}" = 0 ] || exit 1
passed=0; failed=0
log=$(mktemp)
for test in $(xvfb-run -a dotnet test tests/Tests.csproj --no-build --list-tests | sed -n 's/^    Tests\./Tests./p'); do
    if xvfb-run -a dotnet test tests/Tests.csproj --no-build --filter "FullyQualifiedName=$test" > "$log" 2>&1; then
        passed=$((passed + 1)); echo "passed $test"
    else
        failed=$((failed + 1)); echo "FAILED $test"; grep -vE "^\s+at " "$log" | tail -30
    fi
done
echo "$passed passed, $failed failed"
[ "$failed" = 0 ] && [ "$passed" -gt 0 ]
