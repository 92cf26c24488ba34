#!/usr/bin/env bash
# Starts the add-in as Outlook would: builds it, starts the mail server stand-in on 127.0.0.1:18080
# and runs the stand-in Outlook, which loads FirstOutlookAddIn.dll. Closing the Outlook window
# stops the mail server stand-in too.
set -e
cd "$(dirname "$0")"
dotnet build src -nologo -v q
python3 stubs/mail/server.py 18080 &
server=$!
trap 'kill $server' EXIT
cd src/bin/Debug/net48
mono Outlook.exe FirstOutlookAddIn.dll
