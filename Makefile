# Builds the library and its tests, then runs the tests under Mono inside Xvfb, on an empty registry.
NUGET_PACKAGES ?= $(HOME)/.nuget/packages
RUNNER = $(NUGET_PACKAGES)/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
TESTS = tests/MasterActivationKeyCode.Tests/bin/Debug/net48

build:
	dotnet build tests/MasterActivationKeyCode.Tests

test: build
	HOME=$$(mktemp -d) MONO_IOMAP=all xvfb-run -a timeout 600 mono $(RUNNER) $(TESTS)/MasterActivationKeyCode.Tests.dll -parallel none

.PHONY: build test
