/*
 * Runs an Updater.exe located in the executing assembly's folder, either to check for an update or
 * to start one. IsUpdateAvailable waits for the check to finish and treats exit code zero as an
 * available update. If starting or waiting throws, it returns false. StartAutoUpdate launches the
 * updater without waiting.
 */
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace TelvoZo.Fensanor.Services
{
    public static class AutoUpdateService
    {
        private static readonly string updaterPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Updater.exe");

        public static bool IsUpdateAvailable()
        {
            var processInfo = new ProcessStartInfo
            {
                FileName = updaterPath,
                Arguments = "/justcheck",
                WindowStyle = ProcessWindowStyle.Hidden,
                WorkingDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                CreateNoWindow = false
            };
            try
            {
                using (var process = new Process())
                {
                    process.StartInfo = processInfo;
                    process.Start();
                    // Blocks the caller until the check finishes; ExitCode can only be read after
                    // the process has exited.
                    process.WaitForExit();
                    return process.ExitCode == 0;
                }
            }
            catch
            {
            }
            return false;
        }
        public static void StartAutoUpdate()
        {
            // Close releases only this Process object's handle; the updater keeps running and
            // nothing waits for its result.
            Process.Start(updaterPath, "/checknow").Close();
        }
    }
}
