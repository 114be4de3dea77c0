rem Stand-in for the driver package's install script: it installs nothing, it only waits as an install would.
@echo off
ping -n 4 localhost >nul
exit /b 0
