#!/bin/sh
# Makes the program's databases in the current folder from the schema files in $1; keeps those that exist.
set -e
[ -f CJCommun.dat ] || sqlite3 CJCommun.dat < "$1/CJCommun.sql"
for d in data factory; do
  mkdir -p $d
  for n in 0 1 2 3 4 5 6 7; do [ -f $d/record$n.mdb ] || sqlite3 $d/record$n.mdb < "$1/record.sql"; done
  [ -f $d/recordCache.mdb ] || sqlite3 $d/recordCache.mdb < "$1/recordCache.sql"
done
