#!/usr/bin/env bash
# Starts SerialDataReader connected to the simulated sensor: socat makes a pseudo-terminal pair, the
# sensor plays on one end and the setting SERIALDATAREADER_PORTS names the other for the program.
# What it started ends when the program closes. Build first: dotnet build src && dotnet build stubs/Sensor
cd "$(dirname "$0")/../.."
folder=$(mktemp -d)
socat pty,raw,echo=0,link="$folder/sensor" pty,raw,echo=0,link="$folder/port" &
socat=$!
trap 'kill $sensor $socat 2>/dev/null; wait; rm -rf "$folder"' EXIT
while [ ! -e "$folder/sensor" ] || [ ! -e "$folder/port" ]; do sleep 0.1; done
mono stubs/Sensor/bin/Debug/net48/Sensor.exe "$folder/sensor" > "$folder/sensor.log" &
sensor=$!
sleep 1
SERIALDATAREADER_PORTS="$folder/port" mono src/bin/Debug/net48/SerialDataReader.exe
