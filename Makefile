# Builds and tests the program under Mono, and starts it with the radio stand-in from stubs/.
PRELOAD := $(CURDIR)/stubs/ptyioctl.so
MODEL ?= 900
RADIO := stubs/RadioStandIn/bin/Debug/net48/RadioStandIn.exe

$(PRELOAD): stubs/ptyioctl.c
	gcc -shared -fPIC -o $@ $< -ldl

test: $(PRELOAD)
	LD_PRELOAD=$(PRELOAD) xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/RepeaterAppL400.Tests

run: $(PRELOAD)
	dotnet build src && dotnet build stubs/RadioStandIn
	socat PTY,link=/dev/ttyUSB0,raw,echo=0 EXEC:"mono $(RADIO) $(MODEL)" & sleep 1; \
	LD_PRELOAD=$(PRELOAD) mono src/bin/Debug/net48/RepeaterAppL400.exe; kill $$!

.PHONY: test run
