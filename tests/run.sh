#!/usr/bin/env bash
# Builds the library and the stand-ins in stubs/, serves the example page and the test pages in
# tests/site through the real host (start.sh) on 127.0.0.1, then runs the xunit page tests and the
# browser tests against it, and stops the host.
# Settings: TEST_HTTP_PORT (default 8181), TEST_FCGI_PORT (default 9181).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
export TEST_HTTP_PORT=${TEST_HTTP_PORT:-8181}
site=$(mktemp -d)
cp -r "$root/example/." "$root/tests/site/." "$site/"
dotnet build "$root/stubs/Stubs.csproj" -c Release -o "$site/bin" -nologo -v q

HTTP_PORT=$TEST_HTTP_PORT FCGI_PORT=${TEST_FCGI_PORT:-9181} setsid bash "$root/start.sh" "$site" > "$site/host.log" 2>&1 &
host=$!
trap 'kill -TERM -- -$host 2>/dev/null || true; rm -rf "$site"' EXIT

# The first request to each page compiles it.
for page in Default Grid AjaxPage UpdatePanel Skin Rows; do
    for attempt in $(seq 60); do
        if curl -sf -o /dev/null -m 120 "http://127.0.0.1:$TEST_HTTP_PORT/$page.aspx"; then
            continue 2
        fi
        sleep 2
    done
    cat "$site/host.log"
    echo "The host did not serve $page.aspx" >&2
    exit 1
done

dotnet test "$root/tests/Obout.Interface.Tests" -nologo
(cd "$root/tests/browser" && node --test)
