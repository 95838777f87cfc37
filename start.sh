#!/bin/bash
# Starts ShopLog: the SQL Server stand-in and the licence server stand-in (stubs/) when they are not
# already running, then ShopLog.exe under Mono on this PC's display ($DISPLAY).
cd "$(dirname "$0")"
exe=002_ShopLog/src/bin/Debug/net48/ShopLog.exe
[ -f "$exe" ] || dotnet build ShopLog.sln -v q -nologo || exit 1
home="$HOME/.shoplog"
mkdir -p "$home/sqldata"
# SqlClient's Windows login under Mono goes through gss-ntlmssp, which needs a user file (any values).
export NTLM_USER_FILE="${NTLM_USER_FILE:-$home/ntlm-user}"
[ -f "$NTLM_USER_FILE" ] || echo "WORKGROUP:shoplog:shoplog" > "$NTLM_USER_FILE"
start() { # name, log, command...
  pgrep -f "$1" >/dev/null && return
  local log="$home/$2"; shift 2
  nohup "$@" > "$log" 2>&1 &
  for i in $(seq 100); do grep -q READY "$log" && return; sleep 0.2; done
  echo "could not start: $*"; cat "$log"; exit 1
}
start SqlServerStandIn.dll sqlserver.log dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll 1433 "$home/sqldata"
start LicenseServerStandIn.dll licenseserver.log dotnet stubs/LicenseServer/bin/Debug/net10.0/LicenseServerStandIn.dll 18090
# Mono names another process after its runtime binary, so a copy of it named ShopLog lets Program.Main's
# single-instance check see a second start.
runtime="$home/ShopLog"
[ -x "$runtime" ] || cp "$(readlink -f "$(command -v mono)")" "$runtime"
cd "$(dirname "$exe")" && exec "$runtime" ShopLog.exe
