/*
 * Checks that LoggerCleaner deletes IsoTP.dll and FastTimer.dll from the run directory while
 * leaving other files and the working directory alone, and that IsCleanUpNeeded turns true once
 * such a file appears.
 */
using System.IO;
using Xunit;

namespace LoggerCleanup.Tests
{
    // Both tests use the test's own output folder, which is what GetRunDir() returns here.
    public class LoggerCleanerTests
    {
        [Fact]
        public void MainDeletesListedFilesInRunDirOnly()
        {
            var runDir = LoggerCleaner.GetRunDir();
            // A separate temporary folder becomes the current directory, so the kept A2LModel.dll
            // shows Main does not look in the working directory.
            var workDir = Directory.CreateTempSubdirectory().FullName;
            var oldDir = Directory.GetCurrentDirectory();
            File.WriteAllText(Path.Combine(runDir, "IsoTP.dll"), "");
            File.WriteAllText(Path.Combine(runDir, "FastTimer.dll"), "");
            File.WriteAllText(Path.Combine(runDir, "Other.dll"), "");
            File.WriteAllText(Path.Combine(workDir, "A2LModel.dll"), "");
            try
            {
                Directory.SetCurrentDirectory(workDir);
                LoggerCleaner.Main(new string[0]);
                // The second call shows Main does not throw when the files are already gone.
                LoggerCleaner.Main(new string[0]);
            }
            finally
            {
                // The current directory is process-wide, so it is restored even if Main throws.
                Directory.SetCurrentDirectory(oldDir);
            }
            Assert.False(File.Exists(Path.Combine(runDir, "IsoTP.dll")));
            Assert.False(File.Exists(Path.Combine(runDir, "FastTimer.dll")));
            Assert.True(File.Exists(Path.Combine(runDir, "Other.dll")));
            Assert.True(File.Exists(Path.Combine(workDir, "A2LModel.dll")));
            // Main keeps Other.dll, so the test removes it itself.
            File.Delete(Path.Combine(runDir, "Other.dll"));
            Directory.Delete(workDir, true);
        }

        [Fact]
        public void IsCleanUpNeededWhenAnyListedFileIsThere()
        {
            var dllPath = Path.Combine(LoggerCleaner.GetRunDir(), "VehicalNamedPipeServer.dll");
            // Assumes no such file is left over in the run directory.
            Assert.False(LoggerCleaner.IsCleanUpNeeded());
            File.WriteAllText(dllPath, "");
            Assert.True(LoggerCleaner.IsCleanUpNeeded());
            File.Delete(dllPath);
        }
    }
}
