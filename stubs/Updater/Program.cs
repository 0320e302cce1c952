// Stand-in for the vendor's updater (Updater.exe in the program folder, an Advanced-Installer-style updater) that
// TelvoZo.Fensanor.Services.AutoUpdateService runs with "/justcheck" (exit code 0: an update is available) or
// "/checknow". The update server is named in the vendor's updater configuration, which cannot be had, so this
// stand-in has no update to offer: it says so and ends with a code other than 0.
using System;

namespace Updater
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            Console.WriteLine("No update is available.");
            return 1;
        }
    }
}
