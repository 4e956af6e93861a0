#!/usr/bin/env bash
# Starts the device stand-in: a pty pair made by socat, with the program's end at PORT (a name
# Mono's SerialPort lists) and the stand-in dgs_device.py answering on the other end from a
# register file. Prints the port to choose in the program's port settings.
#   stubs/device/start-device.sh [REGISTER_FILE] [PORT] [ADDRESS]
set -eu
here=$(cd "$(dirname "$0")" && pwd)
registers=${1:-$here/dgs-current.txt}
port=${2:-/dev/ttyS8}
address=${3:-1}
device=/tmp/dgs-device-$$
make -s -C "$here" libptyioctl.so
socat pty,raw,echo=0,link="$port" pty,raw,echo=0,link="$device" &
socat_pid=$!
trap 'kill $socat_pid 2>/dev/null' EXIT
while [ ! -e "$device" ] || [ ! -e "$port" ]; do sleep 0.1; done
echo "Порт для программы: $port (адрес $address); запуск программы - команда из README.md"
python3 "$here/dgs_device.py" "$device" "$registers" --address "$address"
