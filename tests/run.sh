#!/bin/bash
# Builds everything (ShopLog.sln) and runs all tests under Mono inside Xvfb.
# Ends with the line "N passed, N failed"; exits non-zero when the build or a test fails.
set -o pipefail
cd "$(dirname "$0")/.."
dotnet build ShopLog.sln -v q -nologo || { echo "0 passed, 1 failed"; exit 1; }
# The tests start their own SQL Server stand-in; only one can answer for .\SQLEXPRESS (UDP 1434).
if pgrep -f "SqlServerStandIn.dll" > /dev/null; then
  echo "A SQL Server stand-in is already running (bash start.sh?): stop it first."; echo "0 passed, 1 failed"; exit 1
fi
# SqlClient's Windows (SSPI) login under Mono goes through gss-ntlmssp, which needs a user file (any values).
export NTLM_USER_FILE="${NTLM_USER_FILE:-/tmp/shoplog-ntlm-user}"
[ -f "$NTLM_USER_FILE" ] || echo "WORKGROUP:shoplog:shoplog" > "$NTLM_USER_FILE"
# The runner sits beside the tests, so that Application.StartupPath is the build output (with its Files/ folder).
bin=tests/ShopLog.Tests/bin/Debug/net48
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* "$bin/"
out=$(mktemp)
xvfb-run -a mono "$bin/xunit.console.exe" "$bin/ShopLog.Tests.dll" "$@" 2>&1 | tee "$out"
rc=$?
# A run that died leaves its SQL Server stand-in (data under the tests' temp folder) behind: end it.
pkill -f "SqlServerStandIn.dll [0-9]+ $(dirname "$(mktemp -u)")/shoplog-tests/" || true
total=$(grep -oE "Total: [0-9]+" "$out" | grep -oE "[0-9]+" | tail -1)
failed=$(grep -oE "Failed: [0-9]+" "$out" | grep -oE "[0-9]+" | tail -1)
errors=$(grep -oE "Errors: [0-9]+" "$out" | grep -oE "[0-9]+" | tail -1)
total=${total:-0}; failed=$(( ${failed:-0} + ${errors:-0} ))
[ "$total" -gt 0 ] || { failed=1; rc=1; }
echo "$(( total - ${failed} < 0 ? 0 : total - failed )) passed, $failed failed"
[ $rc -eq 0 ] && [ "$failed" -eq 0 ]
