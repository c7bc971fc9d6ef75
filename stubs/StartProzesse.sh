#!/bin/sh
# Starts StartProzesse with a stand-in for the Windows calculator: Debian's xcalc, copied (not
# linked, so that its process is named "Calc") as Calc.exe into a work folder that also holds
# C:/Temp, the working folder that Mono makes of C:\Temp.
set -e
exe="$(cd "$(dirname "$0")/.." && pwd)/StartProzesse/bin/Debug/net48/StartProzesse.exe"
work="${TMPDIR:-/tmp}/StartProzesse"
mkdir -p "$work/C:/Temp"
[ -e "$work/Calc.exe" ] || cp /usr/bin/xcalc "$work/Calc.exe"
cd "$work"
exec mono "$exe"
