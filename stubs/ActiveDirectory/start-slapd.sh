#!/bin/sh
# Stand-in for Active Directory: runs Debian's slapd as the current user on 127.0.0.1:PORT,
# with the AD schema, root DSE and data of this folder loaded into DATADIR (created if absent).
# Runs in the foreground until stopped.
# Usage: start-slapd.sh PORT DATADIR
set -e
[ $# -eq 2 ] || { echo "usage: $0 PORT DATADIR" >&2; exit 2; }
here=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$2"
data=$(cd "$2" && pwd)
PATH="$PATH:/usr/sbin"
sed -e "s|@HERE@|$here|g" -e "s|@DATA@|$data|g" "$here/slapd.conf" > "$data/slapd.conf"
[ -f "$data/data.mdb" ] || slapadd -q -f "$data/slapd.conf" -l "$here/ad.ldif"
exec slapd -d 0 -f "$data/slapd.conf" -h "ldap://127.0.0.1:$1/"
