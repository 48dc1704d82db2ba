#!/usr/bin/env bash
# Stand-in for the meters on the serial line. Builds the Modbus RTU slave (stubs/slave) and the
# pty shim (stubs/ptyshim.c) into stubs/bin, starts a socat pty pair with the slave on one end,
# and prints the other end's name: put it into PortName. Runs until stopped (Ctrl-C or kill),
# then stops the slave and socat. The program needs LD_PRELOAD=<repo>/stubs/bin/libptyshim.so.
# Usage: stubs/meters.sh ADDR,REGISTER,VALUE ...   e.g. 1,0x1000,253 (address 1, register 0x10:0)
#        stubs/meters.sh build                     (only builds)
set -e
here=$(cd "$(dirname "$0")" && pwd)
bin=$here/bin
mkdir -p "$bin"
[ "$bin/ModbusSlave.exe" -nt "$here/slave/ModbusSlave.cs" ] || mcs -nologo -out:"$bin/ModbusSlave.exe" "$here/slave/ModbusSlave.cs"
[ "$bin/libptyshim.so" -nt "$here/ptyshim.c" ] || gcc -shared -fPIC -o "$bin/libptyshim.so" "$here/ptyshim.c" -ldl
[ "$1" = build ] && exit 0
dir=$(mktemp -d /tmp/renreza-meters.XXXXXX)
socat pty,raw,echo=0,link="$dir/port" pty,raw,echo=0,link="$dir/slave" &
socat_pid=$!
trap 'kill $socat_pid $slave_pid 2>/dev/null; rm -rf "$dir"' EXIT
trap 'exit 0' TERM INT HUP
for i in $(seq 100); do [ -e "$dir/port" ] && [ -e "$dir/slave" ] && break; sleep 0.05; done
mono "$bin/ModbusSlave.exe" "$dir/slave" "$@" &
slave_pid=$!
echo "$dir/port"
wait $slave_pid
