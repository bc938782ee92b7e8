#!/usr/bin/env bash
# Builds every project of the solution and runs all tests under Xvfb (Mono runs the net48 assemblies).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build CalmeVan.slnx
# One test project at a time: the viewer tests share the Mono registry (HKCU) and the X display.
log=$(mktemp)
xvfb-run -a dotnet test CalmeVan.slnx --no-build -m:1 | tee "$log"
# one closing line over all test projects
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/\1 \2/p' "$log" | awk '{f+=$1; p+=$2} END {print p " passed, " f " failed"}'
