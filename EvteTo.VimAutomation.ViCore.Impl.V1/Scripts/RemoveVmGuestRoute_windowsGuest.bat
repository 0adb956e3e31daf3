@echo off
rem RemoveVmGuestRoute for Windows guests. Arguments: destination, netmask, gateway ("On-link" in
rem the listing for a route without one), interface, persistent. "route delete" removes the route,
rem a persistent one too, and prints " OK!".
set gateway=%~3
if /i "%gateway%"=="On-link" set gateway=
route delete %~1 mask %~2 %gateway%
