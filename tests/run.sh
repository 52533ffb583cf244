#!/usr/bin/env bash
# Runs a copy of the site on its own loopback ports with a fresh database and calls the pages as their script does.
cd "$(dirname "$0")/.."
t=$(mktemp -d)
cp -r src "$t"
db=$t/src/App_Data/CAP.db
rm -f "$db"
sqlite3 "$db" < src/App_Data/CAP.sql
sqlite3 "$db" "insert into Holidays values ('Republic Day','2026-01-26','2026-01-26'), ('Pongal','2026-01-14','2026-01-16'), ('Holi','2026-03-04','2026-03-04');
insert into Periods values (2,'09:50','10:40'), (1,'09:00','09:50'), (3,'10:50','11:40');
insert into TimeTable values (1,2,1,1,1,1,'CS101'), (1,2,1,1,3,2,'MA102'), (1,2,1,2,2,3,'PH103');"
sed 's/8080/8181/; s/9000/9181/' nginx.conf > "$t/nginx.conf"
fastcgi-mono-server4 /applications=/:"$t/src" /socket=tcp:127.0.0.1:9181 > "$t/log" &
mono=$!
nginx -p "$t/" -c nginx.conf &
trap 'kill $mono $!; rm -rf "$t"' EXIT
url=http://127.0.0.1:8181
for i in {1..60}; do curl -sf $url/rptholidays.aspx > /dev/null && break; sleep 1; done

pass=0 fail=0
check() # name, answer, texts it must hold
{
    local name=$1 answer=$2; shift 2
    for want; do
        [[ $answer == *"$want"* ]] || { echo "FAIL: $name: no $want in: $answer"; ((fail++)); return; }
    done
    ((pass++))
}
ajax() # page, method, arguments
{
    local page=$1 data=ajaxmethod=$2 i=0; shift 2
    for v; do data+="&a$((i++))=$v"; done
    curl -s $url/$page.aspx -d "$data"
}
none="<td>&nbsp;</td>"

check "holidays in range" "$(ajax rptholidays General_rptholidays.ShowHolidaysList 14/01/2026 26/01/2026)" \
    "Pongal</td><td align='center'>14/01/2026</td><td align='center'>16/01/2026</td><td align='right'>3</td></tr><tr><td align='left'>Republic Day" "<b>4</b>"
check "no holidays" "$(ajax rptholidays General_rptholidays.ShowHolidaysList 01/06/2026 30/06/2026)" "No holidays between 2026-06-01 and 2026-06-30"
check "time table onload" "$(curl -s $url/rpttimetable.aspx)" 'onload="ReportOnLoad()"'
check "time table" "$(ajax rpttimetable General_rpttimetable.GetTimeTable 1 2 1 1 B.Tech CSE I)" "B.Tech, I, CSE Time Table" \
    "09:00<br>09:50</td><td align='center'>09:50<br>10:40" "Monday</b></td><td id='1'><span id='spn'>CS101</span></td>$none$none</tr>" \
    "Tuesday</b></td>$none$none$none</tr>" "Wednesday</b></td>$none<td id='2'><span id='spn'>MA102</span></td>$none</tr>"
check "class without entries" "[$(ajax rpttimetable General_rpttimetable.GetTimeTable 1 2 1 3 B.Tech CSE I)]" "[]"
sqlite3 "$db" "drop table Holidays"
check "holidays database error" "$(ajax rptholidays General_rptholidays.ShowHolidaysList 14/01/2026 26/01/2026)" "Error while getting holodays list"

echo "$pass passed, $fail failed"
[ $fail = 0 ]
