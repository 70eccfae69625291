#!/bin/bash
# Starts the program with its stand-ins: MariaDB on 127.0.0.1:3307, the mail stand-in (aiosmtpd)
# on 127.0.0.1:1025 storing mail in /tmp/pelrato-mail, the SMS gateway stand-in on
# 127.0.0.1:8025 (account demo, password demo) recording messages in /tmp/pelrato-sms.txt.
set -e
cd "$(dirname "$0")"
dotnet build src -v q -nologo
bash stubs/mariadb/start.sh
pgrep -f "aiosmtpd -n -l 127.0.0.1:1025" >/dev/null || (/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:1025 -c aiosmtpd.handlers.Mailbox /tmp/pelrato-mail &)
pgrep -f "gateway.py --port 8025" >/dev/null || (/usr/bin/python3 stubs/sms-gateway/gateway.py --port 8025 --account demo --password demo --out /tmp/pelrato-sms.txt &)
cd src/bin/Debug/net48
MONO_IOMAP=all exec mono PelraTo.Application.exe
