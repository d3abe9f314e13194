#!/usr/bin/env bash
# Builds every part, then runs the first commit's tests (DALTest) and the tests under tests/
# with Debian's NUnit 2.6.4 console. Prints "N passed, N failed" and exits non-zero on a failure.
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Backend.slnx -nologo -v q || { echo "0 passed, 1 failed"; exit 1; }
results=()
run() { # folder with the test assembly, assembly name
  ( cd "$1" && nunit-console "$2" -nologo -result="$PWD/TestResult.xml" ) 
  results+=("$1/TestResult.xml")
}
# Fixture data of the first commit's tests: a fresh SQLite file beside the test assembly.
rm -f DALTest/bin/Debug/dal.db
sqlite3 DALTest/bin/Debug/dal.db < DALTest/data/fixture.sql
run DALTest/bin/Debug DALTest.dll
# The cricket site, with a new database, for the web tests; stopped by the ids it started.
site_run=$(mktemp -d)
rm -f TELSALIA.Cricket.Web/App_Data/cricket.db
PORT=18014 FCGI_PORT=19014 RUN_DIR=$site_run bash TELSALIA.Cricket.Web/start.sh
export CRICKET_SITE=http://127.0.0.1:18014/
run tests/bin/Debug Backend.Tests.dll
kill $(cat "$site_run/fastcgi.pid" "$site_run/nginx.pid") 2>/dev/null
python3 - "${results[@]}" <<'PY'
import sys, xml.etree.ElementTree as ET
passed = failed = 0
for f in sys.argv[1:]:
    try:
        r = ET.parse(f).getroot()
    except Exception:
        failed += 1
        continue
    bad = int(r.get('errors', 0)) + int(r.get('failures', 0)) + int(r.get('invalid', 0))
    failed += bad
    passed += int(r.get('total', 0)) - bad - int(r.get('inconclusive', 0))
print('%d passed, %d failed' % (passed, failed))
sys.exit(1 if failed else 0)
PY
