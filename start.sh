#!/usr/bin/env bash
# Builds TordeTec and starts it under Mono from a working folder of its own, run/ (database.db,
# the chrome profile and Resources/ land there), with the stand-ins of stubs/ started and the
# program's config pointed at them. Run as root, it runs as the user tordetec from
# /home/tordetec/tordetec, since Chromium refuses root; without a display, under xvfb-run.
set -euo pipefail
cd "$(dirname "$0")"

if [ "$(id -u)" = 0 ]; then
    id -u tordetec >/dev/null 2>&1 || useradd --create-home tordetec
    mkdir -p /home/tordetec/tordetec
    cp -a src stubs start.sh /home/tordetec/tordetec/
    chown -R tordetec /home/tordetec/tordetec
    exec runuser -u tordetec -- env HOME=/home/tordetec PATH=/usr/local/bin:/usr/bin:/bin bash /home/tordetec/tordetec/start.sh
fi

dotnet build src -o run
cat > run/TordeTec.exe.config <<'CONFIG'
<?xml version="1.0" encoding="utf-8"?>
<configuration>
  <appSettings>
    <add key="ApiDomain" value="http://127.0.0.1:8470/" />
    <add key="WhatsAppUrl" value="http://127.0.0.1:8471/" />
  </appSettings>
</configuration>
CONFIG

python3 stubs/license_api.py --port 8470 --latest 1.3 &
python3 stubs/whatsapp_web/server.py --port 8471 &
trap 'kill $(jobs -p)' EXIT
# Voice notes are played aloud; with no sound card, ALSA's null device stands in for one.
[ -e /dev/snd ] || export ALSA_CONFIG_PATH="/usr/share/alsa/alsa.conf:$PWD/stubs/asound.conf"

cd run
if [ -n "${DISPLAY:-}" ]; then
    mono TordeTec.exe
else
    xvfb-run -a -s "-screen 0 1280x1024x24" mono TordeTec.exe
fi
