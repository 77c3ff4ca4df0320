using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

public class StartTests
{
    internal static (string[] Lines, int ExitCode, string Errors) Run(params string[] input)
    {
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "windowssestsnevaluationutil.exe");
        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\"")
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        using (Process process = Process.Start(start))
        {
            foreach (string line in input)
            {
                process.StandardInput.WriteLine(line);
            }
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            string errors = process.StandardError.ReadToEnd();
            process.WaitForExit();
            return (output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries), process.ExitCode, errors);
        }
    }

    [Fact]
    public void StartBindsControlsAndLaysOut()
    {
        string[] lines = Run("click 1005").Lines;
        Assert.Equal("dialog 102 made", lines[0]);
        Assert.Equal(new[] { 1000, 1001, 1002, 1003, 1004, 1005, 1006, 1007, 1008, 1009, 1010, 1011, 1012, 1013, 1014, 1015, 1016, 1018 },
            lines.Where(l => l.EndsWith(" bound")).Select(l => int.Parse(l.Split(' ')[1])).OrderBy(id => id));
        Assert.Contains("dialog 102 moved to 0,0 600x400", lines);
        Assert.Contains("control 1005 disabled", lines);
        Assert.Equal(9, lines.Count(l => l.StartsWith("control 10") && l.EndsWith(" enabled")));
        Assert.True(Array.IndexOf(lines, "dialog 102 ended with 2") > Array.IndexOf(lines, "control 1005 disabled"));
    }
}
