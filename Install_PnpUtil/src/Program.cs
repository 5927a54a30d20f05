using System;
using System.Diagnostics;

namespace Install_PnpUtil
{
    class Program
    {
        static void Main(string[] args)
        {
            InstallDriver(@"-i -a zenvavanvc.inf");
        }

        static void InstallDriver(string arguments)
        {
            
            ProcessStartInfo startInfo = new ProcessStartInfo();

            startInfo.FileName = @"PnPutil.exe";
            startInfo.CreateNoWindow = false;
            // Shell execution is what lets WindowStyle take effect, so PnPutil starts hidden.
            startInfo.UseShellExecute = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            // The relative path is resolved against the current working directory, not the
            // executable's folder.
            startInfo.Arguments = arguments;

            try
            {
                using (Process exeProcess = Process.Start(startInfo))
                {
                    // Blocks until PnPutil exits; its exit code becomes the installer's.
                    exeProcess.WaitForExit();
                    Environment.ExitCode = exeProcess.ExitCode;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                Environment.ExitCode = 1;
            }
            
        }
    }
}
