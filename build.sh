#!/usr/bin/env bash
# Builds HMIPanel; `./build.sh test` also runs the tests, `./build.sh run` starts the panel.
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
out=bin/Debug/net48

build() {
	dotnet build HMIPanel.csproj -nologo -v q -clp:NoSummary
	if [ -d stubs/native ]; then
		cc -shared -fPIC -o "$out/libhmistubs.so" stubs/native/*.c
	fi
}

case "$1" in
test)
	build
	dotnet build tests/HMIPanel.Tests.csproj -nologo -v q -clp:NoSummary
	cp -f "$out"/libhmistubs.so tests/bin/Debug/net48/ 2>/dev/null || true
	runner=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net452)
	log=$(mktemp)
	set +e
	xvfb-run -a mono "$runner/xunit.console.exe" tests/bin/Debug/net48/HMIPanel.Tests.dll -parallel none -noshadow 2>&1 | tee "$log"
	rc=${PIPESTATUS[0]}
	set -e
	line=$(grep -E "Total: [0-9]+" "$log" | tail -1)
	total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
	failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
	[ -n "$total" ] || { echo "0 passed, 1 failed"; exit 1; }
	echo "$((total - failed)) passed, $failed failed"
	exit $rc
	;;
run)
	build
	shift
	if [ -z "$DISPLAY" ]; then
		exec xvfb-run -a mono "$out/HMIPanel.exe" "$@"
	else
		exec mono "$out/HMIPanel.exe" "$@"
	fi
	;;
*)
	build
	;;
esac
