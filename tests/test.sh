#!/bin/bash
cd "$(dirname "$0")/../src/OMS"
J=$(mktemp) B=GenericRoutines/Batch/B1 D=App_Data/OMS.db n=0
rm -f $D; touch $B; ../../run.sh &>/dev/null &
G=127.0.0.1:8080/GenericRoutines/Batch/GenericBatchMaintenance.aspx?FileType=S\&SqlWhere=1=1
c() { o=$(curl -sf --retry 30 --retry-delay 1 --retry-all-errors -b $J -c $J "$@"); }
p() { c $G -d __EVENTTARGET=gridBatch -d __EVENTARGUMENT=$1; }
t() { (($?)) && echo FAIL: $1 || ((++n)); }
c $G; [[ $o == *'SignOff();'* ]]; t signoff
sqlite3 $D "insert into tbl_master_user values(1,'A','a');insert into Trans_Exportfiles values(1,0,'S',0,0,'B1',1,'2026-12-01 10:00',null,null,null)"
c ${G%%/*}/Login.aspx?UserID=1; c $G; [[ $o == *"A[ a ]</td><td>01/12/2026 10:00:00</td><td>Exported"* ]]; t list
p Delete\$0; [[ ! -e $B && $o == *"Canceled</td><td>A[ a ]</td><td>$(date +%d/%m/%Y) "* && $o != *'Delete$0'* ]]; t cancel
p BindGrid; [[ $o == *"__doPostBack('gridBatch',p)"* ]]; t refresh
kill $!; nginx -s stop -c "$PWD/../../nginx.conf"; rm -f $J $B
echo "$n passed, $((4-n)) failed"; ((n > 3))
