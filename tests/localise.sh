#!/usr/bin/env bash
# Builds the program, runs it under a display on a titles file made here, one of its lines empty,
# after an empty path it must refuse, closes its message boxes, and checks the _localised copy and
# the prompts.
cd "$(dirname "$0")/.." || exit 1
dotnet build src -nologo -v q || exit 1
tmp=$(mktemp -d)
trap 'kill $xvfb 2>/dev/null; rm -rf "$tmp"' EXIT
if [ -z "${DISPLAY:-}" ]; then
  Xvfb -displayfd 3 -nolisten tcp 3>"$tmp/display" 2>/dev/null & xvfb=$!
  for i in $(seq 20); do [ -s "$tmp/display" ] && break; sleep 0.5; done
  export DISPLAY=":$(cat "$tmp/display")"
fi
printf 'a_my_title\n\nb_NASA_space_day\n' > "$tmp/titles.txt"
printf '\n%s\n' "$tmp/titles.txt" | mono src/bin/Debug/net48/Title_Localiser.exe > "$tmp/out" 2>&1 &
pid=$!
for i in $(seq 60); do
  kill -0 $pid 2>/dev/null || break
  for w in $(xdotool search --name '^Title_Localiser$' 2>/dev/null); do
    xdotool windowfocus --sync "$w" key Return 2>/dev/null
  done
  sleep 1
done
fail() { echo "FAIL: $1"; cat "$tmp/out"; kill $pid 2>/dev/null; echo "0 passed, 1 failed"; exit 1; }
kill -0 $pid 2>/dev/null && fail "still running after 60 seconds"
printf '%s\n' 'a_my_title;My Title;;;;;;;;;;;;x' ';;;;;;;;;;;;;x' 'b_NASA_space_day;NASA Space Day;;;;;;;;;;;;x' > "$tmp/expected"
diff "$tmp/expected" "$tmp/titles_localised.txt" || fail "wrong _localised file"
[ "$(grep -c 'Where and what is the file?' "$tmp/out")" = 2 ] || fail "the prompt was not asked twice"
echo "1 passed, 0 failed"
