#!/usr/bin/env bash
# Starts or stops the stand-ins for the download server and the installers (see README).
#   stubs/files-server.sh start [DIR]   lays out DIR (default /tmp/renrelio-files) as the
#                                       server's folders, with a stand-in installer under each
#                                       name, and serves it as https://files.example
#   stubs/files-server.sh stop
# Needs root: it writes /etc/hosts and listens on port 443.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
root=${2:-/tmp/renrelio-files}
pidfile=/tmp/renrelio-files.pid

if [ "${1:-}" = stop ]; then
  [ -f "$pidfile" ] && kill "$(cat "$pidfile")" 2>/dev/null || true
  rm -f "$pidfile"
  exit 0
fi

mkdir -p "$root"
mcs -out:"$root/StandInInstaller.exe" "$here/StandInInstaller.cs" >/dev/null

# The folders and names of the code's download URLs (LanlaNo.Env.update).
put() {
  local folder=$1; shift
  mkdir -p "$root/_de/$folder"
  for name in "$@"; do ln -f "$root/StandInInstaller.exe" "$root/_de/$folder/$name.exe"; done
}
put Bc9KAQsLkrvAe3JX LanlaNo__Database LanlaNo__Database_Update_Latest
put AFvYbbBty3sw6QZF LanlaNo_App_ACAD20{17..24}__Bundle
put XqcUXLDcjvNbxSgnB LanlaNo_App_ACAD20{17..24}_Education_Bundle LanlaNo_2023{,EN}_Education_{Installer,Update_Bundle}
put ZCNgsjGSbJER3Z3B LanlaNo_App_ACAD20{17..24}_Trial_Bundle LanlaNo_2023{,EN}_Trial_{Installer,Update_Bundle}
put DrZXnJgM6zABR4uy LanlaNo_2018__{Installer,Update_Bundle}
put ETmaKNnXSua6dLua LanlaNo_2019__{Installer,Update_Bundle}
put FaWwtdbWxn3vePbr LanlaNo_2020__{Installer,Update_Bundle}
put GYgkYUANXCRvBTBh LanlaNo_2021__{Installer,Update_Bundle}
put HGVSJfSnnjMbdqtf LanlaNo_2022__Installer LanlaNo_2022_1__Update_Bundle
put HENuAGdxeYVDJLHq LanlaNo_2022EN__Installer LanlaNo_2022EN_1__Update_Bundle
put IZgQShXyjhZTyLfm LanlaNo_2023__{Installer,Update_Bundle}
put IENWsCfszRZhZwMk LanlaNo_2023EN__{Installer,Update_Bundle}
put JbsK6qnd48zmyVMg LanlaNo_2024__{Installer,Update_Bundle}
put JENjVEn5pT5e7q8q LanlaNo_2024EN__{Installer,Update_Bundle}

# A self-signed certificate for files.example, trusted by Mono, and the name mapped to this machine.
if [ ! -f "$root/files.example.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj /CN=files.example \
    -addext subjectAltName=DNS:files.example \
    -keyout "$root/files.example.key" -out "$root/files.example.pem" 2>/dev/null
fi
cert-sync --quiet --user "$root/files.example.pem"
grep -q ' files.example$' /etc/hosts || echo '127.0.0.1 files.example' >> /etc/hosts

"$0" stop
python3 "$here/files_server.py" "$root" "$root/files.example.pem" "$root/files.example.key" > "$root/server.log" 2>&1 &
echo $! > "$pidfile"
sleep 1
echo "serving $root as https://files.example (requests in $root/server.log)"
