// Runs the example as its user does: a data folder of the test's own, typed commands, the output.
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
    /// <summary>
    /// Starts Example.dll under dotnet with the data folder as its argument, types the commands on
    /// standard input and returns everything it printed.
    /// </summary>
    public static string Run(string data, string commands, string language = "en_US.UTF-8")
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "Example.dll"), data })
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        start.Environment["LANG"] = language;
        // LC_ALL would override LANG, so removing it lets the language argument choose the locale.
        start.Environment.Remove("LC_ALL");
        using (Process process = Process.Start(start))
        {
            process.StandardInput.Write(commands);
            // Closing the input ends the command list.
            process.StandardInput.Close();
            // Reading to the end before waiting keeps a full output pipe from stalling the child.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.DoesNotContain("Exception", output);
            return output;
        }
    }

    public static string NewData() { return Directory.CreateTempSubdirectory("painter").FullName; }
}
