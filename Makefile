# Builds the library, its example, its tests and the stand-in of the SmartKey's native library;
# `make test` runs the tests under Mono inside Xvfb on an empty registry, `make run` starts the example.
NUGET_PACKAGES ?= $(HOME)/.nuget/packages
RUNNER = $(NUGET_PACKAGES)/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
TESTS = tests/MasterActivationKeyCode.Tests/bin/Debug/net48
EXAMPLE = example/bin/Debug/net48

build:
	dotnet build tests/MasterActivationKeyCode.Tests
	dotnet build example
	gcc -shared -fPIC -o $(TESTS)/libankeylink.so stubs/ankeylink.c
	cp $(TESTS)/libankeylink.so $(EXAMPLE)/

test: build
	HOME=$$(mktemp -d) xvfb-run -a timeout 600 mono $(RUNNER) $(TESTS)/MasterActivationKeyCode.Tests.dll -parallel none -noshadow

run: build
	$(if $(DISPLAY),,xvfb-run -a) mono $(EXAMPLE)/Example.exe

.PHONY: build test run
