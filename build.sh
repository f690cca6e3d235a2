#!/usr/bin/env bash
# Installs what the build and the programs need (on Debian), builds every project and runs the tests.
set -eu
cd "$(dirname "$0")"
need=()
command -v mono >/dev/null 2>&1 || need+=(mono-complete)
command -v xvfb-run >/dev/null 2>&1 || need+=(xvfb xauth)
command -v ffmpeg >/dev/null 2>&1 || need+=(ffmpeg)
# a CJK font whose line fits the grids' 18-pixel rows (with Droid Sans Fallback alone, Mono draws no Chinese text in them)
fc-list 2>/dev/null | grep -qi wqy-microhei || need+=(fonts-wqy-microhei)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}"
fi
export MONO_IOMAP=all
# a native crash (libgdiplus frees fonts on the finalizer thread unguarded; a test host seldom meets it) ends the host at once, instead of
# hanging in Mono's crash handler, which forks gdb while the aborting thread holds the allocator's lock
export MONO_DEBUG=no-gdb-backtrace
dotnet build RenrafenToolBox.sln -v q -nologo
# a larger nursery: a tenth of the collections during the tests, so the finalizer thread frees GDI+ objects (the race above) that much
# less often while a test's windows are drawn; the after-test hook (tests/LeftWindows.cs) frees them between tests
export MONO_GC_PARAMS=nursery-size=64m
# -noreset: the X server would otherwise reset whenever its last client (a test process) quits and refuse the next one meanwhile;
# the console logger's minimal verbosity prints a failed test's name, message and stack, which -v q alone leaves out
xvfb-run -a -s "-screen 0 1280x1024x24 -noreset" dotnet test RenrafenToolBox.sln --no-build -v q -nologo --logger "console;verbosity=minimal"
