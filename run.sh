#!/bin/bash
# Builds both programs and runs the tests, or starts one program on the current display with the
# serial cable (a socat pty pair whose program end is /dev/ttyUSB0) and the KL controller stand-in
# on its other end, and stops both when the program closes.
#   bash run.sh test
#   bash run.sh zones|testkl UNIT[:REGISTER=VALUE,...]...    e.g. bash run.sh testkl 1 2:958=0x0403
set -e
cd "$(dirname "$0")"
gcc -shared -fPIC -o stubs/pty_ioctl.so stubs/pty_ioctl.c -ldl
export LD_PRELOAD=$PWD/stubs/pty_ioctl.so
if [ "$1" = test ]; then
	exec dotnet test KL.slnx
fi
case "$1" in
	zones) program=Zones/bin/Debug/net48/Zones.exe ;;
	testkl) program=TestKL/bin/Debug/net48/TestKL.exe ;;
	*) echo "usage: bash run.sh test | zones UNIT... | testkl UNIT..." >&2; exit 2 ;;
esac
shift
dotnet build KL.slnx -v q -nologo
controller=/tmp/kl-controller
socat pty,raw,echo=0,link=/dev/ttyUSB0 pty,raw,echo=0,link=$controller &
trap 'kill $(jobs -p) 2>/dev/null' EXIT
while [ ! -e /dev/ttyUSB0 ] || [ ! -e $controller ]; do sleep 0.1; done
mono stubs/KLController/bin/Debug/net48/KLController.exe $controller "$@" &
mono "$program"
