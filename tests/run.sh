#!/bin/bash
# Builds the site, starts it from a copy of its folder on a fresh database, and uses its pages over HTTP.
cd "$(dirname "$0")/.."
dotnet build src/HealthProfilingSystem -nologo -v q || exit 1
export SITE=$(mktemp -d) PORT=8090
cp -r src/HealthProfilingSystem/{bin,Views,App_Data,Global.asax,Web.config} $SITE
rm -f $SITE/App_Data/SystemDB.sqlite
setsid ./start.sh > $SITE/site.log 2>&1 &
trap "kill -- -$!" EXIT
site=http://127.0.0.1:$PORT jar=$SITE/cookies db=$SITE/App_Data/SystemDB.sqlite passed=0 failed=0
for i in $(seq 60); do curl -sf $site/ > /dev/null && break; sleep 2; done

get() { body=$(curl -sL -b $jar -c $jar "$site$@"); }
tally() { # tally NAME COMMAND...: the check passes when COMMAND succeeds
  if "${@:2}"; then passed=$((passed + 1)); else echo "FAIL: $1"; failed=$((failed + 1)); fi
}
holds() { for text; do grep -qF -- "$text" <<< "$body" || return; done; }
lacks() { ! grep -qF -- "$1" <<< "$body"; }
check() { tally "$1" holds "${@:2}"; } # check NAME TEXT...: the last page holds each TEXT
login() { get /Home/AuthenticateUser -d "Username=$1&Password=$2"; }
anon() { body=$(curl -sL "$site$1"); }
refused() { check "$1" 'action="/Home/AuthenticateUser"'; }
confirm() { get "$1" --data-urlencode __RequestVerificationToken=$(grep -o 'Token" type="hidden" value="[^"]*' <<< "$body" | cut -d'"' -f5); }

get /; check "home links" 'href="/Home/Login"' 'href="/Home/Register"'
get /Home/About; check about "<h2>About</h2>"
get /Home/Contact; check contact "<h2>Contact</h2>"
body=$(csharp -r:$SITE/bin/HealthProfilingSystem.dll -e 'var user = new HealthProfilingSystem.Models.ApplicationUser { UserName = "ann" };
  var identity = user.GenerateUserIdentityAsync(new Microsoft.AspNet.Identity.UserManager<HealthProfilingSystem.Models.ApplicationUser>()).Result;
  print(identity.AuthenticationType + " " + identity.Name);')
check "user identity" "ApplicationCookie ann"

login admin admin; check "admin login" 'href="/Admin/AddDoctor"' 'href="/Admin/SearchPatient"'
login admin wrong; check "wrong password" "Invalid Password"
login nobody admin; check "unknown username" "Username does not exist"

printf 'photo' > $SITE/face.png; cp $SITE/face.png $SITE/face.aspx
get /Admin/ConfirmAddDoctor -F Username=drjo -F Password=pw -F Name="Jo Smith" -F NIC=1 -F Email=jo@mail.org \
  -F Phone=555 -F Address=Main -F Qualification=MBBS -F Specialization=Cardiology -F Image=@$SITE/face.png
check "add doctor" "Doctor Added Successfully!"
tally "doctor photo saved" [ -f $SITE/Images/uploads/*face.png ]
tally "password hashed" [ "$(sqlite3 $db "SELECT Password FROM Users WHERE Id = 2")" != pw ]
get /Admin/ViewDoctors; check "doctor listed" "Jo Smith" "jo@mail.org" 'href="/Admin/EditDoctor/1"'
anon /Admin/ViewDoctors; refused "admin pages ask for login"
get "/Admin/CheckUserName?UserName=drjo"; check "username taken" true
get "/Admin/CheckUserName?UserName=nobody"; check "username free" false
login drjo pw; check "doctor home" "Welcome, Jo Smith" "face.png"
anon /Doctor/DoctorHome/2; refused "doctor home asks for login"
login admin admin
get /Admin/ConfirmEditDoctor/1 -d "Name=Jo Brown&NIC=1&Email=jo@mail.org&Phone=555&Address=Main&Qualification=MD&Specialization=Surgery"
check "edit doctor" "Edited Successfully!" "Jo Brown"
get /Admin/SearchDoctor; action=$(grep -o 'action="[^"]*"' <<< "$body" | cut -d'"' -f2)
get "$action?id=1"; check "search doctor" 'value="Jo Brown"'
get /Admin/ConfirmDeleteDoctor/1; get /Admin/ViewDoctors; check "delete needs its form" "Jo Brown"
get /Admin/DeleteDoctor/1; confirm /Admin/ConfirmDeleteDoctor/1; check "delete doctor" "Doctor Deleted Successfully!"
tally "deleted doctor unlisted" lacks "Jo Brown"

get /Home/Register; check register 'action="/Admin/ConfirmAddPatient"' 'name="Domicile"'
get /Admin/ConfirmAddPatient -F Username=pat -F Password=pw -F Name="Pat Lee" -F NIC=2 -F Email=pat@mail.org \
  -F Phone=556 -F Address=Oak -F Domicile=Town -F Image=@$SITE/face.aspx
check "add patient" "Patient Added Successfully!"
tally "script not saved" [ ! -e $SITE/Images/uploads/*face.aspx ]
get /Admin/ViewPatients; check "patient listed" "Pat Lee" 'href="/Admin/DeletePatient/1"'
get /Admin/SearchPatientRecord/1; check "search patient" '"Name":"Pat Lee"' '"Domicile":"Town"'
get /Admin/SearchPatientRecord/9; tally "unknown patient" [ -z "$body" ]
login pat pw; check "patient home" "Welcome, Pat Lee" 'href="/Patient/ViewHistory/1"'
sqlite3 $db "INSERT INTO MedicalRecords (Patient_id, Symptoms, Diagnosis, Clinic, Date)
  VALUES (1, 'Cough', 'Flu', 'North Clinic', '2026-03-04'), (2, 'Rash', 'Allergy', 'South Clinic', '2026-03-05')"
get /Patient/ViewHistory/1; check "history" "North Clinic" "Flu" "2026"
tally "history of that patient only" lacks "South Clinic"
get /Patient/ViewHistory/2; refused "another's history asks for login"
login admin admin
get /Admin/ConfirmEditPatient/1 -d "Name=Pat Gray&NIC=2&Email=pat@mail.org&Phone=556&Address=Oak&Domicile=City"
check "edit patient" "Edited Successfully!" "Pat Gray"
get /Admin/DeletePatient/1; confirm /Admin/ConfirmDeletePatient/1; check "delete patient" "Patient Deleted Successfully!"
tally "deleted patient unlisted" lacks "Pat Gray"

echo "$passed passed, $failed failed"
[ $failed = 0 ]
