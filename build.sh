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
	# Each test class runs in a process of its own: the panel's state is static, one panel a process,
	# as in a real run.
	passed=0; failed=0; rc=0
	for class in $(sed -n 's/^[[:space:]]*public class \([A-Za-z0-9_]*\).*/\1/p' tests/src/*.cs); do
		log=$(mktemp)
		timeout 600 xvfb-run -a mono "$runner/xunit.console.exe" tests/bin/Debug/net48/HMIPanel.Tests.dll \
			-parallel none -noshadow -class "HMIPanel.Tests.$class" > "$log" 2>&1 || rc=1
		grep -E "\[FAIL\]|^      |Total:" "$log" || true
		line=$(grep -E "Total: [0-9]+" "$log" | tail -1)
		if [ -z "$line" ]; then
			echo "$class: no result"; cat "$log"; failed=$((failed + 1)); rc=1
		else
			total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
			f=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
			passed=$((passed + total - f)); failed=$((failed + f))
		fi
		rm -f "$log"
	done
	echo "$passed passed, $failed failed"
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
