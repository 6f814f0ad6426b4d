#!/bin/sh
# Stand-in for the installer. Makes appc.db, log.db and the folder scan's temp.db in the given
# database folder from the schema files in src/, and writes the program's values into Mono's
# registry store (MONO_REGISTRY_PATH, else /etc/mono/registry): AppcBinPath (the folder of the
# built AppcGui.exe), AppcDBPath, AppcUpdateMode = 2 (initial scan not performed) and Key (SHA-256
# of the administrator password followed by a 10-character salt).
# Usage: stubs/install.sh <database folder> <administrator password>
set -e
[ $# -eq 2 ] || { echo "usage: $0 <database folder> <administrator password>" >&2; exit 2; }
top=$(cd "$(dirname "$0")/.." && pwd)
mkdir -p "$1"
db=$(cd "$1" && pwd)/
rm -f "${db}appc.db" "${db}log.db" "${db}temp.db"
cat "$top/src/scanlist.sql" "$top/src/appc.sql" | sqlite3 "${db}appc.db"
sqlite3 "${db}log.db" < "$top/src/log.sql"
sqlite3 "${db}temp.db" < "$top/src/scanlist.sql"
salt=$(od -An -N5 -tx1 /dev/urandom | tr -d ' \n')
key=$(printf '%s' "$2" | sha256sum | cut -c1-64)$salt
esc() { printf '%s' "$1" | sed 's/&/\&amp;/g; s/</\&lt;/g; s/>/\&gt;/g'; }
dir="${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software/sellaza hyderabad/appsamvid"
mkdir -p "$dir"
cat > "$dir/values.xml" <<XML
<values>
<value name="AppcBinPath" type="string">$(esc "$top/src/bin/Debug/net48/")</value>
<value name="AppcDBPath" type="string">$(esc "$db")</value>
<value name="AppcUpdateMode" type="int">2</value>
<value name="Key" type="string">$key</value>
</values>
XML
