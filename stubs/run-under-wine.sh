#!/usr/bin/env bash
# Starts Solnonex here, where Wine stands in for Windows: publishes the app for Windows, puts the stand-in
# PowerShell host into the Wine prefix, starts the backend stand-in on loopback and a virtual display when
# there is none, runs the app under Wine, and stops what it started when the app exits.
# Settings: WINEPREFIX (default ~/.wine-solnonex), SOLNONEX_BACKEND_PORT (default: a free port).
set -euo pipefail
cd "$(dirname "$0")/.."
ROOT=$PWD

# 1. Wine, a virtual display and its auth tool.
WINE=$(command -v wine64 || echo /usr/lib/wine/wine64)
WINESERVER=$(command -v wineserver || echo /usr/lib/wine/wineserver)
if [ ! -x "$WINE" ] || ! command -v Xvfb >/dev/null || ! command -v xauth >/dev/null; then
    apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y wine64 xvfb xauth
    WINE=$(command -v wine64 || echo /usr/lib/wine/wine64)
    WINESERVER=$(command -v wineserver || echo /usr/lib/wine/wineserver)
fi
export WINEPREFIX=${WINEPREFIX:-$HOME/.wine-solnonex}
export WINEDEBUG=-all
# Wine's Direct3D cannot compile ANGLE's shaders; with these off Avalonia renders in software.
export WINEDLLOVERRIDES="d3d11,d3d9,dxgi,d3d10core=d"
# .NET's write-xor-execute code memory crashes the runtime under Wine ("Internal CLR error") once a run starts.
export DOTNET_EnableWriteXorExecute=0
# PowerShell 7 colours error text with ANSI codes, which Windows PowerShell does not; this keeps it plain.
export NO_COLOR=1
RID=win-x64
[ "$(uname -m)" = aarch64 ] && RID=win-arm64

# A new prefix is made without asking to install Wine's Mono and Gecko (a .NET app brings its own runtime).
if [ ! -f "$WINEPREFIX/system.reg" ]; then
    WINEDLLOVERRIDES="mscoree,mshtml=" "$WINE" wineboot -i
    "$WINESERVER" -w
fi

# 2. The app, self-contained for Windows.
APP_DIR=$ROOT/Solnonex.App/bin/wine-publish
echo "publishing the app for $RID"
dotnet publish Solnonex.App -c Release -r "$RID" --self-contained -o "$APP_DIR" -clp:ErrorsOnly

# 3. The stand-in PowerShell host where Windows PowerShell lives, in place of Wine's, which runs nothing.
PS_DIR=$WINEPREFIX/drive_c/windows/system32/WindowsPowerShell/v1.0
if [ ! -d "$PS_DIR/Modules" ] || [ stubs/PowerShell/Program.cs -nt "$PS_DIR/powershell.dll" ] \
    || [ stubs/PowerShell/PowerShell.csproj -nt "$PS_DIR/powershell.dll" ]; then
    echo "publishing the PowerShell stand-in into $PS_DIR"
    dotnet publish stubs/PowerShell -c Release -r "$RID" --self-contained -o "$PS_DIR" -clp:ErrorsOnly
fi

# 4. The backend stand-in on loopback, a display, then the app; the trap stops what was started here.
BACKEND_PID= XVFB_PID=
cleanup() {
    [ -n "$BACKEND_PID" ] && kill -- "-$BACKEND_PID" 2>/dev/null || true
    [ -n "$XVFB_PID" ] && kill "$XVFB_PID" 2>/dev/null || true
}
trap cleanup EXIT

PORT=${SOLNONEX_BACKEND_PORT:-$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')}
BACKEND_LOG=${TMPDIR:-/tmp}/solnonex-backend.log
echo "building the backend stand-in"
dotnet build stubs/Backend -c Release -clp:ErrorsOnly
setsid dotnet run --no-build --project stubs/Backend -c Release -- --urls "http://127.0.0.1:$PORT" >"$BACKEND_LOG" 2>&1 &
BACKEND_PID=$!
for _ in $(seq 60); do
    (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && break
    kill -0 "$BACKEND_PID" 2>/dev/null || { cat "$BACKEND_LOG"; exit 1; }
    sleep 1
done
echo "backend stand-in on http://127.0.0.1:$PORT (log: $BACKEND_LOG)"

if [ -z "${DISPLAY:-}" ]; then
    N=99
    while [ -e "/tmp/.X$N-lock" ]; do N=$((N + 1)); done
    Xvfb ":$N" -screen 0 1920x1080x24 -nolisten tcp >/dev/null 2>&1 &
    XVFB_PID=$!
    export DISPLAY=:$N
    for _ in $(seq 50); do [ -e "/tmp/.X11-unix/X$N" ] && break; sleep 0.2; done
    echo "virtual display $DISPLAY"
fi

SOLNONEX_BACKEND_URL=http://127.0.0.1:$PORT "$WINE" "$APP_DIR/Solnonex.App.exe" "$@"
