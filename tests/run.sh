#!/usr/bin/env bash
# Builds the plug-in, the stand-ins, the start and the tests, then runs each test in a test host of its own:
# Mono's WinForms does not bear the windows and threads of many host starts in one process.
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build tests/Tests.csproj -v q -nologo | grep -E "error|rror\(s\)"
[ "${PIPESTATUS[0]}" = 0 ] || exit 1
passed=0; failed=0; skipped=0
log=$(mktemp)
for test in $(xvfb-run -a dotnet test tests/Tests.csproj --no-build --list-tests | sed -n 's/^    Tests\./Tests./p'); do
    # A test host that Mono itself brings down or wedges (a native crash or a WinForms hang, not a failed
    # assertion) is started again, twice at most.
    for try in 1 2 3; do
        timeout -k 10 240 xvfb-run -a dotnet test tests/Tests.csproj --no-build --filter "FullyQualifiedName=$test" > "$log" 2>&1
        result=$?
        [ "$result" = 124 ] || grep -q "Test host process crashed" "$log" || break
        echo "test host crashed or hung under $test (try $try)"
    done
    if [ "$result" = 0 ] && grep -q "Skipped!" "$log"; then
        skipped=$((skipped + 1)); echo "skipped $test"
    elif [ "$result" = 0 ]; then
        passed=$((passed + 1)); echo "passed $test"
    else
        failed=$((failed + 1)); echo "FAILED $test"; grep -E "Error Message|Assert|Exception|Expected|Actual" "$log" | head -20
    fi
done
echo "$passed passed, $failed failed, $skipped skipped"
[ "$failed" = 0 ] && [ "$passed" -gt 0 ]
