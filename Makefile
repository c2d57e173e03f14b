# make test: builds the program, the stand-ins in stubs/ and the tests, and runs the tests under Mono
#            (DISPLAY must name an X server, e.g. Xvfb; each run gets fresh settings, spool and event log).
# make start: builds the program and the stand-ins and starts it under Mono on DISPLAY.
STUBS = stubs/winspool/libwinspool.Drv.so stubs/ptyserial/libptyserial.so
RUN = LD_LIBRARY_PATH=$(CURDIR)/stubs/winspool LD_PRELOAD=$(CURDIR)/stubs/ptyserial/libptyserial.so mono
RUNNER = $(shell dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe

stubs/winspool/libwinspool.Drv.so: stubs/winspool/winspool.c
	gcc -shared -fPIC -Wall -o $@ $<

stubs/ptyserial/libptyserial.so: stubs/ptyserial/ptyserial.c
	gcc -shared -fPIC -Wall -o $@ $< -ldl

start: $(STUBS)
	dotnet build src -v q -nologo
	$(RUN) src/bin/Debug/net48/HJDeviceController.exe

test: $(STUBS)
	dotnet build tests -v q -nologo
	tmp=$$(mktemp -d) && mkdir $$tmp/eventlog && \
	XDG_DATA_HOME=$$tmp HOME=$$tmp WINSPOOL_DIR=$$tmp/spool MONO_EVENTLOG_TYPE=local:$$tmp/eventlog \
	$(RUN) --debug $(RUNNER) tests/bin/Debug/net48/HJDeviceController.Tests.dll -noappdomain

.PHONY: start test
