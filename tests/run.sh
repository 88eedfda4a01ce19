#!/usr/bin/env bash
# Runs the program on a realm folder made here.
cd "$(dirname "$0")/.." && dotnet build -v q || exit 1
r=$(mktemp -d); mkdir $r/g1 $r/g2; touch $r/s1 $r/s2
dotnet run --no-build -- $r g1 </dev/null >/dev/null
out=$(dotnet run --no-build -- $r); code=$?
pass=0; fail=0
for t in '[ "$(cat $r/g1/s1)" = "$(seq -f "g1: %g" 0 9)" ] && cmp $r/g1/s1 $r/g1/s2' \
	'[ "$(cat $r/g2/s1 $r/g2/s2 $r/s1 $r/s2 && echo ok)" = ok ]' '[ "$code $out" = "2 realm name and group name required" ]'
do
	if eval "$t"; then pass=$((pass+1)); else echo "FAILED: $t"; fail=$((fail+1)); fi
done
echo "$pass passed, $fail failed"
[ $fail = 0 ]
