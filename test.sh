#!/bin/bash
cd "$(dirname "$0")"
trap 'kill $(cat /tmp/bellera/*.pid); service mariadb stop > /dev/null' EXIT
bash start.sh || exit 1
U=http://127.0.0.1:8080/frmlogin.aspx
for i in $(seq 60); do P=$(curl -sf $U) && break; sleep 1; done
mysql bellera -e "REPLACE INTO tbRoleMaster VALUES (1,'tester'); REPLACE INTO tbUserMaster (UserNm,UserLoginID,UserLoginPass,RoleID) VALUES ('Test User','tuser','tpass',1)"
field() { grep -o "id=\"$1\" value=\"[^\"]*" <<< "$P" | cut -d'"' -f4; }
VS=$(field __VIEWSTATE) EV=$(field __EVENTVALIDATION)
post() { curl -s -i --data-urlencode "__VIEWSTATE=$VS" --data-urlencode "__EVENTVALIDATION=$EV" --data-urlencode "txtuser=$1" --data-urlencode "txtPassword=$2" -d btnLogin=Login $U; }
pass=0 fail=0
t() {
  local name=$1 ok=1 p; shift
  for p; do
    if [[ $p == !* ]]; then grep -qF "${p#!}" <<< "$R" && ok=0; else grep -qF "$p" <<< "$R" || ok=0; fi
  done
  if ((ok)); then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $name"; fi
}
R=$P; t "login form" 'name="txtuser"' 'type="password" name="txtPassword"' 'name="btnLogin"'
R=$(post admin admin); t "admin login" 'Location: /HomePage.aspx'
R=$(post tuser tpass); t "user login" 'Location: /MasterForms/Receivedchallan.aspx'
R=$(post tuser wrong); t "wrong password" "alert('Incorrect Password. ')"
R=$(post nobody x); t "unknown user" "alert('Invalid Credentials / User is not Valid.!')"
R=$(post admin ""; post "" admin); t "empty field" 'name="txtuser"' '!alert(' '!Location:'
R=$(post admin wrong); t "admin with a wrong password" "alert('Invalid Credentials"
R=$(mysql -N -e "SELECT IF(COUNT(*) <= 1, 'released', 'left open') FROM information_schema.PROCESSLIST WHERE USER = 'bellera'"); t "connections released after logins" released
echo "$pass passed, $fail failed"
((fail == 0))
