#!/bin/sh
# Builds urDrive and its tests, then runs the tests under Mono and Xvfb from the tests' own drive
# folder (tests/drive). xunit's results land in tests/results.xml.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/urDrive.Tests.csproj -nologo -v quiet
cd tests/drive/urDrive/bin
MONO_IOMAP=all xvfb-run -a mono xunit.console.exe urDrive.Tests.dll -noappdomain -parallel none -xml ../../../results.xml
