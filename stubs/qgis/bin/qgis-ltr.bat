#!/bin/sh
# Stand-in for QGIS (bin/qgis-ltr.bat), so that LANTETIX's QGIS › Start can be run without QGIS.
# Pick the folder holding bin/ (or bin/ itself) in QGIS › Setup. LANTETIX starts it as
#   <QGISProgPath>\qgis-ltr.bat --project "<QGISProjectPath>"
# (Mono turns the backslashes of the program path into '/'), without a shell, and does not wait for
# it. It returns at once. It logs its arguments and whether the project file exists to
# qgis-standin.log beside itself (or $QGIS_STANDIN_LOG).
log="${QGIS_STANDIN_LOG:-$(dirname "$0")/qgis-standin.log}"
{
  echo "== qgis stand-in $(date '+%F %T') cwd=$(pwd)"
  echo "argc=$#"; n=0; for a in "$@"; do n=$((n+1)); echo "arg$n=[$a]"; done
  if [ "$1" != "--project" ]; then
    echo "ERROR expected: --project <.qgs file>"
  elif [ -f "$2" ]; then
    echo "PROJECT $2 (found, $(wc -c < "$2") bytes): $(grep -o 'projectname="[^"]*"' "$2" | head -n 1)"
  else
    echo "PROJECT $2 (missing)"
  fi
} >> "$log" 2>&1
exit 0
