using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class InstallerTests
{
    [Fact]
    public void InstallerRunsPnPutilOnTheDriver()
    {
        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "stubs", "PnPutil.exe"))) root = Path.GetDirectoryName(root);
        var start = new ProcessStartInfo("mono", "Install_PnpUtil.exe")
        {
            WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            UseShellExecute = false,
            RedirectStandardOutput = true,
        };
        // The stubs folder goes first on PATH, so the installer runs the stub PnPutil.exe, and its
        // output shows the arguments passed.
        start.EnvironmentVariables["PATH"] = Path.Combine(root, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH");

        using (Process installer = Process.Start(start))
        {
            string output = installer.StandardOutput.ReadToEnd();
            installer.WaitForExit();

            Assert.Contains("-i -a zenvavanvc.inf", output);
        }
    }
}
