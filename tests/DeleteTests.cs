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
        Directory.CreateDirectory(files[4]);
        foreach (var file in files.Concat(neighbours))
            File.WriteAllText(Directory.Exists(file) ? file + "/x" : file, "");
        Run(dir);
        Assert.All(files, file => Assert.False(Path.Exists(file)));
        Assert.All(neighbours, file => Assert.True(File.Exists(file)));
    }

    [Fact]
    public void FailingAndAbsentStepsAreSkippedSilently()
    {
        var (dir, files) = Setup();
        // The first is absent; then three folders and a file, so each delete throws.
        foreach (var folder in files[1..4])
            Directory.CreateDirectory(folder);
        foreach (var file in files[4..])
            File.WriteAllText(file, "");
        Assert.Empty(Run(dir));
        Assert.All(files[1..5], path => Assert.True(Path.Exists(path)));
        Assert.False(File.Exists(files[5]) || File.Exists(files[6]));
    }
}
