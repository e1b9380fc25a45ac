#!/usr/bin/env bash
# Printer stand-in: starts CUPS and adds a cups-pdf queue "PDF" as the default printer, so that
# the program's Print, Print Preview and Print Setup have a printer. Printed pages land as PDF
# files in ~/PDF. Needs Debian's cups and printer-driver-cups-pdf.
set -e
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 1 50); do lpstat -r >/dev/null 2>&1 && break; sleep 0.2; done
lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_noopt.ppd -E
lpadmin -d PDF
