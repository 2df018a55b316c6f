/*
 * Runs the program as a separate dotnet process, gives it a scan file through WZC_SCAN, and checks
 * its exit codes and output for a listing, for usage errors and for a failed wireless call.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

public class AutowcxpTests
{
    // Runs autowcxp.dll as its users do, WZC_SCAN naming a file of this scan, unset when it is null.
    static (int exitCode, string stdout, string stderr) run(string scan, params string[] args)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "autowcxp.dll"));
        args.ToList().ForEach(start.ArgumentList.Add);
        // Removing it first keeps a WZC_SCAN in the runner's own environment out of the child, so
        // a null scan leaves it unset.
        start.Environment.Remove("WZC_SCAN");
        if (scan != null)
        {
            start.Environment["WZC_SCAN"] = Path.GetTempFileName();
            File.WriteAllText(start.Environment["WZC_SCAN"], scan);
        }
        using var process = Process.Start(start);
        // Stderr is read asynchronously while stdout is read to the end, so neither full pipe can
        // stall the child.
        var stderr = process.StandardError.ReadToEndAsync();
        string stdout = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return (process.ExitCode, stdout, stderr.Result);
    }

    [Fact]
    public void ListsTheAccessPointsOfEveryAdapter()
    {
        // Each line holds a GUID, MAC, RSSI, frequency in kHz and then the SSID as the rest of the
        // line; the expected order lists adapter A's two entries before B's.
        var result = run("{A} 001A2B3C4D5E -40 2412000 my home net\n"
            + "{B} 0A0B0C0D0E0F -71 2484000 far\n"
            + "{A} FFEEDDCCBBAA -55 5180000 five\n", "-list");

        Assert.Equal(0, result.exitCode);
        // The output is comma-separated JSON objects, so wrapping it in brackets makes one array,
        // and every field is read as a string.
        var records = JsonDocument.Parse("[" + result.stdout + "]").RootElement.EnumerateArray()
            .Select(r => string.Join("|", new[] { "mac_address", "ssid", "signal_strength", "channel" }
                .Select(name => r.GetProperty(name).GetString())));
        Assert.Equal(new[] {
            "00-1A-2B-3C-4D-5E|my home net|-40|1",
            "FF-EE-DD-CC-BB-AA|five|-55|36",
            "0A-0B-0C-0D-0E-0F|far|-71|14" }, records);
    }

    [Theory]
    [InlineData]
    [InlineData("-list", "-v")]
    public void UsageErrorsExitWithOne(params string[] args)
    {
        Assert.Equal(1, run("", args).exitCode);
    }

    [Fact]
    public void AFailedWirelessCallExitsWithTenAndTellsOnlyWhenVerbose()
    {
        var verbose = run(null, "-v", "-list");
        var quiet = run(null, "-list");

        Assert.Equal((10, ""), (verbose.exitCode, verbose.stdout));
        Assert.Contains("WZCEnumInterfaces failed with return code 1062", verbose.stderr);
        Assert.Equal((10, "", ""), quiet);
    }
}
