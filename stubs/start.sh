#!/usr/bin/env bash
# Starts the program with its stand-ins in place: the printer (stubs/printer.sh), the scanner
# (stubs/twain, built here into libtwain_32.so beside the program) and the PDF library
# (stubs/PDFDocScout, which the build references). Arguments go to the program.
set -e
cd "$(dirname "$0")/.."
bash stubs/printer.sh
dotnet build src -v q -nologo
cc -shared -fPIC -o src/bin/Debug/net48/libtwain_32.so stubs/twain/twain_32.c
exec mono src/bin/Debug/net48/FormDrawing.exe "$@"
