@echo off
rem NewVmGuestRoute for Windows guests. Arguments: destination, netmask, gateway, interface (an
rem interface address in the listing, which "route add" does not take: the route goes by the
rem interface that reaches the gateway). route prints " OK!" when done.
route add %~1 mask %~2 %~3
