using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Xunit;

public class DeleteTests
{
    // The seven paths as Program.cs writes them, placed in a fresh folder as Linux sees them:
    // a drive path lands in the working directory, a profile path beside the folder cfg.
    static (string Dir, string[] Files) Setup([CallerFilePath] string me = "")
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(dir, "cfg"));
        var source = File.ReadAllText(Path.Combine(Path.GetDirectoryName(me), "../src/Program.cs"));
        var files = Regex.Matches(source, "@\"([^\"]*)\"").Select(m => m.Groups[1].Value)
            .Select(p => Path.Combine(dir, p[0] == '\\' ? "cfg" + p : p)).ToArray();
        Assert.Equal(7, files.Length);
        return (dir, files);
    }

    // Runs the built program there and returns what it printed.
    static string Run(string dir)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Delete.dll"))
        {
            WorkingDirectory = dir,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.Environment["XDG_CONFIG_HOME"] = Path.Combine(dir, "cfg");
        using var run = Process.Start(start);
        var printed = run.StandardOutput.ReadToEnd() + run.StandardError.ReadToEnd();
        run.WaitForExit();
        Assert.Equal(0, run.ExitCode);
        return printed;
    }

    [Fact]
    public void DeletesTheSevenPathsAndNothingElse()
    {
        var (dir, files) = Setup();
        var neighbours = new[] { files[3].Replace(@"\2017\", @"\2018\"), files[5].Replace(@"\config.ini", @"\other.ini") };
        foreach (var file in files.Concat(neighbours))
            File.WriteAllText(file, "");
        Run(dir);
        Assert.All(files, file => Assert.False(File.Exists(file)));
        Assert.All(neighbours, file => Assert.True(File.Exists(file)));
    }

    [Fact]
    public void FailingAndAbsentStepsAreSkippedSilently()
    {
        var (dir, files) = Setup();
        // The first is absent; the next four are folders, so File.Delete throws on each.
        foreach (var folder in files[1..5])
            Directory.CreateDirectory(folder);
        File.WriteAllText(files[5], "");
        File.WriteAllText(files[6], "");
        Assert.Empty(Run(dir));
        Assert.All(files[1..5], folder => Assert.True(Directory.Exists(folder)));
        Assert.False(File.Exists(files[5]) || File.Exists(files[6]));
    }
}
