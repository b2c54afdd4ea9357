/*
 * Deletes a fixed list of DLL files from the application's base directory and prints any failure
 * to the console. IsCleanUpNeeded checks the same list without deleting, so it reports whether
 * Main still has work to do.
 */
using System;
using System.IO;

namespace LoggerCleanup
{
    public class LoggerCleaner
    {
        private static readonly string[] files = new string[] {
            "A2LModel.dll",
            "Grpc.Net.Client.dll",
            "Grpc.Net.Common.dll",
            "Microsoft.Extensions.Logging.Abstractions.dll",
            "FastTimer.dll",
            "IsoTP.dll",
            "VehicalNamedPipeServer.dll"
            };

        public static string GetRunDir()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        // call this before Main to check if logger service closed correctly
        public static bool IsCleanUpNeeded()
        {
            foreach (var file in files)
            {
                var dllPath = Path.Combine(GetRunDir(), file);
                // Stops at the first file found, so true means at least one listed file exists.
                if (File.Exists(dllPath))
                    return true;
            }
            return false;
        }

        public static void Main(string[] args)
        {
            var error = false;
            foreach (var file in files)
            {
                var dllPath = Path.Combine(GetRunDir(), file);
                if (File.Exists(dllPath))
                {
                    // A failed delete is printed and the loop continues, so one failing file
                    // doesn't stop the rest.
                    try
                    {
                        File.Delete(dllPath);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                        Console.WriteLine(ex.StackTrace);
                        error = true;
                    }
                }
            }

            // Waits for a key only after a failure so the messages stay visible.
            if (error)
            {
                Console.WriteLine("Error cleaning: " + GetRunDir());
                Console.WriteLine("Press any key to exit.");
                Console.ReadKey();
            }
        }
    }
}
