@echo off
REM Stand-in for the EvReader installer, served from stubs/updates.
REM It installs nothing: it says what it is, shows its arguments and waits for a key.
echo EvReader setup stand-in: nothing is installed.
echo Arguments: %*
pause
