#!/bin/bash
# Starts the site, calls each job over HTTP as a caller would, then stops the site.
cd "$(dirname "$0")"
./start.sh &
u=http://127.0.0.1:8080
for i in $(seq 120); do curl -sf $u/_Default.aspx -o /dev/null && break; sleep 1; done
p=0 f=0
check() { if grep -q "$2" <<<"$3"; then p=$((p+1)); else f=$((f+1)); echo "FAIL: $1"; fi; }
check "default page with form1" 'id="form1"' "$(curl -sf $u/_Default.aspx)"
call() { curl -s -m 60 -H 'Content-Type: text/xml; charset=utf-8' $u/ServiceTranslator.svc --data-binary \
  "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><WriteDotFile><dot>$1</dot></WriteDotFile></s:Body></s:Envelope>"; }
n=$(call 'digraph{a->b;b->c}' | grep -o 'final_[0-9a-f]\{64\}\.xdot')
check "WriteDotFile answers a file name" xdot "$n"
check "the named file holds the xdot layout" _draw_ "$(curl -sf $u/ClientBin/$n)"
check "WriteDotFile answers dot's error" 'syntax error' "$(call 'digraph{a->}')"
w=$(for i in $(seq 1800); do echo "n$i [shape=s$i];"; done)
check "WriteDotFile answers a file name despite many warnings" 'final_.*xdot' "$(call "digraph{$w}")"
nginx -c $PWD/nginx.conf -s quit
wait
echo "$p passed, $f failed"
[ $f = 0 ]
