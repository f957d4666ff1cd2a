#!/usr/bin/env bash
# bash run.sh start: serves the site on http://127.0.0.1:8080, logging to site.log.
# bash run.sh test: starts it, checks the customer page over HTTP, then stops it.
set -e
cd "$(dirname "$0")"
service postgresql start > /dev/null
(cd /tmp && su postgres -c "psql -c \"CREATE USER site PASSWORD 'site'\"; createdb -O site site") > /dev/null 2>&1 || true
export PGPASSWORD=site PGOPTIONS='-c client_min_messages=warning'
sql() { psql -h 127.0.0.1 -U site site -q "$@"; }
sql -f Common/schema.sql
dotnet build Common -nologo -v q > site.log
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 >> site.log 2>&1 &
echo $! > site.pid
cat > /tmp/site-nginx.conf <<END
pid /tmp/site-nginx.pid; error_log $PWD/site.log;
events {}
http { access_log off; server { listen 127.0.0.1:8080;
  location / { include /etc/nginx/fastcgi.conf; fastcgi_pass 127.0.0.1:9000; } } }
END
nginx -c /tmp/site-nginx.conf
url=http://127.0.0.1:8080/Mobile/Customer
for i in $(seq 120); do [ "$(curl -s -o /dev/null -w '%{http_code}' $url/x)" = 200 ] && break; sleep 1; done
echo "serving $url/{id}"
[ "$1" = test ] || exit 0

sql -c 'DELETE FROM "CustomerWorkloadBags" WHERE "WorkloadId" > 9000; DELETE FROM "Workloads" WHERE "WorkloadId" > 9000;
DELETE FROM "Customers" WHERE "CustomerId" > 9000; INSERT INTO "Customers" VALUES (9001, '"'Ann'"'), (9002, '"'Bob'"');
INSERT INTO "Workloads" VALUES (9001, 9001, 1), (9002, 9001, 2), (9003, 9002, 1);
INSERT INTO "CustomerWorkloadBags" VALUES (9001, 9001, 0), (9002, 9001, 7), (9003, 9002, 0);'
page() { curl -s -i "$url/$1" | tr '\r\n' '  ' | sed 's/> *</></g'; }
pass=0 fail=0
check() { p=$(page "$2"); if [[ $p =~ $3 ]] && ! [[ -n $4 && $p =~ $4 ]]; then pass=$((pass+1)); else fail=$((fail+1)); echo "failed: $1"; fi; }
check "customer with bags" 9001 '<h1>Ann</h1><h2>Bags waiting</h2><p>Bag 9001</p><h2>Bags collected</h2><p>Bag 9002</p><' 'Bag 9003'
check "customer without bags" 9002 '<h1>Bob</h1>' '<h2>'
check "unknown customer" 8999 '^HTTP/1.1 302.*Location: /Mobile/ '
check "id not a number" x '^HTTP/1.1 200.*<h1></h1>' '<h2>'
kill $(cat site.pid /tmp/site-nginx.pid)
service postgresql stop > /dev/null
echo "$pass passed, $fail failed"
[ $fail = 0 ]
