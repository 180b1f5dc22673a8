#!/usr/bin/env bash
# Builds the program and the SQL Server stand-in, starts the stand-in on the port that
# src/App.config names, then the program under Mono in run/, and stops the stand-in when the
# program ends. Arguments go to the program: /auto uploads the log at start.
set -e
cd "$(dirname "$0")"
dotnet build src/alllogfile.csproj -v q -nologo
dotnet build stubs/SqlServerStub/SqlServerStub.csproj -v q -nologo
mkdir -p run
# Under Mono the program's Windows paths name files in its working directory.
[ -e 'run/C:\Program Files\TaltaTor\showroom.ini' ] || cp src/showroom.ini 'run/C:\Program Files\TaltaTor\showroom.ini'
port=$(grep -o '127\.0\.0\.1,[0-9]*' src/App.config | cut -d, -f2)
mono stubs/SqlServerStub/bin/Debug/net48/SqlServerStub.exe $port &
stub=$!
trap 'kill $stub' EXIT
sleep 1
cd run && mono ../src/bin/Debug/net48/alllogfile.exe "$@"
