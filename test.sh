#!/bin/bash
cd "$(dirname "$0")"
bash start.sh > /dev/null || exit 1
mariadb -e "DROP DATABASE pos" && mariadb < db/schema.sql
url=http://127.0.0.1:8080/RedeemManagement.aspx
pass=0 fail=0
check() { [ "$2" = "$3" ] && pass=$((pass + 1)) || { fail=$((fail + 1)); echo "FAIL $1: '$2' not '$3'"; }; }
sql() { mariadb -N pos -e "$1"; }
rows() { grep -o 'del=[0-9]*' <<< "$1" | wc -l; }
has() { grep -c -- "$2" <<< "$1"; }
field() { grep -o "id=\"$1\" value=\"[^\"]*" <<< "$page" | cut -d'"' -f4; }
code() { curl -s -o /dev/null -w '%{http_code}' "$url?$1"; }
sql "INSERT INTO Property VALUES (1, 'Main'), (2, 'Airport');
INSERT INTO RedeemPointType VALUES (1, 1, 'Ngoen'), (1, 2, 'Cash'), (2, 2, 'Voucher'), (3, 2, 'Gift');
INSERT INTO RedeemPointSetting SELECT seq, 1 + seq % 2, IF(seq = 12, 4, 1 + (seq + 2) % 3), 0, 0, seq % 2, seq = 13, 0 FROM seq_1_to_13;"
for i in {1..30}; do curl -sf -o /dev/null $url && break; sleep 2; done
page=$(curl -s $url)
check list "$(rows "$page") $(has "$page" "Airport</td><td>Cash<.*stat=1_0'>Active")" "10 1"
check page "$(has "$page" page=2) $(rows "$(curl -s "$url?page=2")")" "1 1"
post=$(curl -s $url --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)" \
    -d __EVENTTARGET=ddListStatus -d ddListStatus=0)
check filter "$(rows "$post") $(has "$post" "_0'>Active")" "5 0"
check switch "$(code stat=1_0) $(sql "SELECT Activated, UpdateStaffID FROM RedeemPointSetting WHERE RedeemPointSettingID = 1")" "302 0	1"
check "empty del" "$(code del=) $(sql "SELECT SUM(Deleted) FROM RedeemPointSetting")" "200 1"
check delete "$(code del=2) $(sql "SELECT Deleted, UpdateStaffID FROM RedeemPointSetting WHERE RedeemPointSettingID = 2")" "302 1	1"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
