@echo off
rem GetVmGuestNetworkInterface for Windows guests: one line per adapter that getmac lists
rem (connection name, adapter, MAC address), as VmGuestServiceImpl.GetVmGuestNetworkInterface
rem reads it, with the adapter's IPv4 settings from "netsh interface ip show config" (its English
rem labels). A policy is "true" when the setting comes by DHCP.
setlocal enabledelayedexpansion
for /f "tokens=1-3 delims=," %%a in ('getmac /v /nh /fo csv') do call :adapter %%a %%b %%c
goto :eof

:adapter
set ip=& set mask=& set gateway=& set dns=& set wins=& set list=
set ipPolicy=false& set dnsPolicy=false& set winsPolicy=false
for /f "tokens=1* delims=:" %%k in ('netsh interface ip show config "%~1"') do (
   for /f "tokens=*" %%t in ("%%k") do set key=%%t
   set value=
   for /f "tokens=*" %%t in ("%%l") do set value=%%t
   rem A line without a label goes on with the list of servers above it.
   if "!value!"=="" (
      if "!list!"=="dns" set dns=!dns!,!key!
      if "!list!"=="wins" set wins=!wins!,!key!
   ) else set list=
   if "!key!"=="DHCP enabled" if "!value!"=="Yes" set ipPolicy=true
   if "!key!"=="IP Address" if "!ip!"=="" set ip=!value!
   if "!key!"=="Subnet Prefix" for /f "tokens=2 delims=()" %%m in ("!value!") do for /f "tokens=2" %%n in ("%%m") do set mask=%%n
   if "!key!"=="Default Gateway" set gateway=!value!
   if "!key!"=="DNS servers configured through DHCP" (set dnsPolicy=true& set list=dns& set dns=!value!)
   if "!key!"=="Statically Configured DNS Servers" (set list=dns& set dns=!value!)
   if "!key!"=="WINS servers configured through DHCP" (set winsPolicy=true& set list=wins& set wins=!value!)
   if "!key!"=="Statically Configured WINS Servers" (set list=wins& set wins=!value!)
)
if "%dns%"=="None" set dns=
if "%wins%"=="None" set wins=
echo Name=%~1;Description=%~2;IPAddress=%ip%;SubnetMask=%mask%;DefaultGateway=%gateway%;Mac=%~3;IPPolicy=%ipPolicy%;DnsPolicy=%dnsPolicy%;DnsServer=%dns%;WinsPolicy=%winsPolicy%;WinsServer=%wins%;
goto :eof
