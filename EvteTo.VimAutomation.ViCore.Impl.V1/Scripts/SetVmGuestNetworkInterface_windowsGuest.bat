@echo off
rem SetVmGuestNetworkInterface for Windows guests. Arguments: name, IP policy, IP address, subnet
rem mask, gateway, DNS policy, DNS server 1 and 2, WINS policy, WINS server 1 and 2. A policy
rem "true" takes the setting by DHCP, "false" sets the given address or servers, another leaves
rem it. netsh prints "Ok." or nothing when done, the error otherwise.
set name=%~1
set gateway=%~5
if "%gateway%"=="" set gateway=none
if "%~2"=="true" netsh interface ip set address name="%name%" source=dhcp
if "%~2"=="false" netsh interface ip set address name="%name%" source=static address=%~3 mask=%~4 gateway=%gateway%
if "%~6"=="true" netsh interface ip set dnsservers name="%name%" source=dhcp
if "%~6"=="false" netsh interface ip set dnsservers name="%name%" source=static address=%~7 register=primary validate=no
if "%~6"=="false" if not "%~8"=="" netsh interface ip add dnsservers name="%name%" address=%~8 index=2 validate=no
rem The WINS arguments are the 9th to 11th: shifted to reach them.
shift
shift
if "%~7"=="true" netsh interface ip set winsservers name="%name%" source=dhcp
if "%~7"=="false" netsh interface ip set winsservers name="%name%" source=static address=%~8
if "%~7"=="false" if not "%~9"=="" netsh interface ip add winsservers name="%name%" address=%~9 index=2
