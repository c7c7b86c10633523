#!/usr/bin/env bash
# A printer for ML-Soft: Mono prints and previews only when CUPS has a printer. Starts CUPS (as root) and sets the
# PDF printer of cups-pdf (files in ~/PDF) as the default printer. Idempotent.
set -euo pipefail
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 1 30); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 1; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
lpoptions -d PDF >/dev/null
echo "Drucker PDF (cups-pdf) ist der Standarddrucker"
