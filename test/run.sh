#!/usr/bin/env bash
# Serves the example page as example/start.sh does and checks both kinds of ad in its responses.
cd "$(dirname "$0")/.."
log=$(mktemp)
setsid bash example/start.sh > "$log" 2>&1 &
host=$!
trap 'kill -- -$host' EXIT
for i in $(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8080/Default.aspx && break; sleep 2; done
for i in $(seq 30); do
    page=$(curl -s http://127.0.0.1:8080/Default.aspx)
    case "$page" in
        *"<object"*) flash=$page ;;
        *"<img"*) image=$page ;;
    esac
done
passed=0; failed=0
check()
{
    if grep -qE "$3" <<< "$2"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi
}
check "flash ad renders the player" "$flash" "<a href='Default.aspx'><object [^>]*width='468px' height='60px'>.*<param name='movie' value='movie.swf' />.*<embed src='movie.swf'[^>]*width='468px' height='60px' /></object></a>"
check "image ad renders the banner" "$image" '<a href="http://example.com/image"[^>]*><img src="/banner.gif"'
[ $failed -eq 0 ] || cat "$log"
echo "$passed passed, $failed failed"
[ $failed -eq 0 ]
