#!/usr/bin/env bash
# Запуск программы вместе с заменой модуля из stubs/ (порт /dev/ttyUSB9, адрес 1, 19200).
# Параметры после имени скрипта передаются замене модуля, например: ./run.sh --address 5
set -e
cd "$(dirname "$0")"
gcc -shared -fPIC -o stubs/modemlines.so stubs/modemlines.c -ldl
dotnet build src -v q -nologo
python3 stubs/relay_module.py "$@" &
trap 'kill $!' EXIT
sleep 1
MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/modemlines.so" mono src/bin/Debug/net48/QUARIRIX.exe
