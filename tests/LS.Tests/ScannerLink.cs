// Test helper: starts and stops the serial scanner stand-in (socat pty pair + ScannerStub.exe,
// program end /dev/ttyUSB9) through stubs/scanner/start.sh and stop.sh.
using System;
using System.Diagnostics;
using System.IO;

public static class ScannerLink
{
    public const string Port = "/dev/ttyUSB9";

    // stateFile: where the stand-in keeps the downloaded configuration; a new path starts empty.
    public static void Start(string scannerDir, string stateFile = null) { Run(scannerDir, "start.sh", stateFile); }

    public static void Stop(string scannerDir) { Run(scannerDir, "stop.sh", null); }

    static void Run(string dir, string script, string stateFile)
    {
        var psi = new ProcessStartInfo("bash", "\"" + Path.Combine(dir, script) + "\"") { UseShellExecute = false };
        if (stateFile != null) psi.EnvironmentVariables["SCANNER_STATE"] = stateFile;
        using (var p = Process.Start(psi))
            if (!p.WaitForExit(30000) || p.ExitCode != 0) throw new InvalidOperationException(script + " failed");
    }
}
