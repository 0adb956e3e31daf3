@echo off
rem GetVmGuestRoute for Windows guests: one line per IPv4 route that "route print -4" lists, as
rem VmGuestServiceImpl.GetVmGuestRoute reads it. The active routes have five columns (destination,
rem netmask, gateway, interface address, metric); the persistent routes, listed after them with
rem four, are marked Persistent=true.
setlocal enabledelayedexpansion
set persistent=;
for /f "tokens=1-5" %%a in ('route print -4 ^| findstr /r /c:"^ *[0-9.]*  *[0-9]*\.[0-9.]* "') do (
   if "%%e"=="" set "persistent=!persistent!%%a %%b %%c;"
)
for /f "tokens=1-5" %%a in ('route print -4 ^| findstr /r /c:"^ *[0-9.]*  *[0-9]*\.[0-9.]* "') do (
   if not "%%e"=="" (
      set p=false
      if not "!persistent:;%%a %%b %%c;=!"=="!persistent!" set p=true
      echo Destination=%%a;Netmask=%%b;Gateway=%%c;Interface=%%d;Persistent=!p!;
   )
)
