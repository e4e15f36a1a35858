#!/usr/bin/env bash
# Builds the service and runs it here under mono-service against the stand-ins in stubs/:
# the HTTP stand-in (monitoring backend and retail data service), the device data in stubs/data
# (dated anew for today), Mono's own event log and registry, standin.json beside the exe.
# Stop it with: kill $(cat src/bin/Release/net48/standin/service.lock)
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
port=${PORT:-18080}
out=$root/src/bin/Release/net48
run=$out/standin

dotnet build "$root/src/MonitoringService.csproj" -c Release -nologo -v q

rm -rf "$run" && mkdir -p "$run"
cp -r "$root/stubs/data/." "$run/"
sed -i "s/@TODAY@/$(date +%F)/g; s/@YESTERDAY@/$(date -d yesterday +%F)/g; s/@YESTERDAY_DE@/$(date -d yesterday +%d.%m.%Y)/g" \
    "$run"/*.log "$run"/*.xml "$run/eventlog.txt"
sed "s#@DATA@#$run#g; s#@OUT@#$out#g; s#@PORT@#$port#g" "$root/stubs/appsettings.json" > "$out/appsettings.json"
cp "$root/stubs/standin.json" "$out/"

# Mono's own event log and registry, seeded with the device's entries and values.
export MONO_EVENTLOG_TYPE=local:$run/eventlog
while IFS='|' read -r log source message; do
    LOG=$log SOURCE=$source MESSAGE=$message csharp -e '
        var e = System.Environment.GetEnvironmentVariables();
        if (!System.Diagnostics.EventLog.SourceExists((string)e["SOURCE"]))
            System.Diagnostics.EventLog.CreateEventSource((string)e["SOURCE"], (string)e["LOG"]);
        System.Diagnostics.EventLog.WriteEntry((string)e["SOURCE"], (string)e["MESSAGE"]);'
done < "$run/eventlog.txt"
csharp -e '
    Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\Software\DeviceStandIn\CurrentVersion", "DisplayVersion", "22H2");
    Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\Software\DeviceStandIn\UserList", "ServiceAdmin", 0);'

python3 "$root/stubs/http_standin.py" "$port" "$run" "$run/reports.jsonl" &
standin=$!
trap 'kill $standin' EXIT

cd "$out"
mono-service --no-daemon -l:"$run/service.lock" -d:"$out" "$out/MonitoringService.exe"
