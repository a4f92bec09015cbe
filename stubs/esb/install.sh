#!/bin/sh
# Stand-in for what the installed bus leaves on a machine: a copy of esb.config in an install folder
# under STUBS_DATA (a temp folder when unset), kept when it is there already, and the registry values
# that name that folder and the SSO server (this machine), written into Mono's registry.
set -e
data="${STUBS_DATA:-${TMPDIR:-/tmp}/stubs}"
mkdir -p "$data/esb"
[ -f "$data/esb/esb.config" ] || cp "$(dirname "$0")/esb.config" "$data/esb/esb.config"
csharp -e "
Microsoft.Win32.Registry.SetValue(@\"HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\ESB\", \"InstallPath\", \"$data/esb\");
Microsoft.Win32.Registry.SetValue(@\"HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\ENTSSO\\SQL\", \"Server\", \"$(hostname)\");" > /dev/null
