#!/bin/sh
# Stand-in for the RC232 radio module: starts the simulated module (rc232.py) on
# /tmp/ttyRC232 unless one already runs, then runs bin/PROGRAM.exe with the modem-line
# preload library (rtsline.c). Type /tmp/ttyRC232 as the port; `echo > /tmp/ttyRC232.button`
# presses the module's CONFIG button.
# Usage: stubs/rc232/run.sh PROGRAM
cd "$(dirname "$0")/../.." || exit 1
LINK=/tmp/ttyRC232
if ! pgrep -f "rc232.py $LINK" >/dev/null; then
	rm -f $LINK.rts $LINK.button
	mkfifo $LINK.button
	python3 stubs/rc232/rc232.py $LINK bin/Modules/RC232.rmd <> $LINK.button &
	sleep 1
fi
cd bin && LD_PRELOAD="$PWD/rtsline.so" RC232_RTS=$LINK.rts exec mono "$1.exe"
