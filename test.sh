#!/usr/bin/env bash
# Builds and runs the tests: starts the mail server stand-in, then the xunit tests under Mono
# (under xvfb-run, since they open the add-in's windows). Settings and records go to a temporary home.
set -e
cd "$(dirname "$0")"
home=$(mktemp -d)
export XDG_CONFIG_HOME="$home/config" XDG_DATA_HOME="$home/data"
python3 stubs/mail/server.py 18080 &
server=$!
trap 'kill $server; rm -rf "$home"' EXIT
xvfb-run -a dotnet test tests/FirstOutlookAddIn.Tests
