#!/usr/bin/env bash
# Installs what is missing (Debian's mono, fastcgi-mono-server4, nginx, libgdiplus, libsqlite3), builds everything and
# runs all tests; ends with the line "N passed, N failed".
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
cd "$root"
need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v fastcgi-mono-server4 >/dev/null || need+=(mono-fastcgi-server4)
command -v nginx >/dev/null || need+=(nginx-light)
ls /usr/lib/libgdiplus.so* >/dev/null 2>&1 || need+=(libgdiplus)
ldconfig -p | grep -q libsqlite3.so.0 || need+=(libsqlite3-0)
if [ ${#need[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi
# fastcgi-mono-server4 takes an inotify instance for each file it watches: the tests need more than the usual 128
[ "$(cat /proc/sys/fs/inotify/max_user_instances)" -ge 1024 ] || sysctl -qw fs.inotify.max_user_instances=1024 || true
dotnet build tests/Tests.csproj -nologo -v q
set +e
MONO_IOMAP=all mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/bin/Tests.dll -noshadow | tee tests/results.txt
status=${PIPESTATUS[0]}
set -e
line=$(grep -Eo 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+' tests/results.txt | tail -n 1)
total=$(echo "$line" | sed -E 's/Total: ([0-9]+).*/\1/'); errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/'); failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+)/\1/')
echo "$((total - failed - errors)) passed, $((failed + errors)) failed"
exit $status
