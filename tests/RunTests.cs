/*
 * Runs the built cleaner end to end under mono, once alone in a prepared application folder and
 * once inside the program that holds the stop event. Each run checks the printed report, what is
 * left in the folder and, for the first, the autostart value. Parallel runs are off for the whole
 * assembly because the tests share that registry value and swap the console.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]


namespace DMSCleaner.Tests
{
    public class RunTests
    {
        /// <summary>
        /// Each label is checked with Contains, so this order need not match the printed order.
        /// </summary>
        private static readonly string[] Steps = { "Register", "ApplicationInfo.xml", "spika.db", "spika.db-journal", "Thumbnails", "log4net.xml", "pcc" };

        [Fact]
        public void CleanerStartedInApplicationFolderEmptiesItAndRemovesAutostart()
        {
            string dir = ApplicationFolder.Create();
            string cleaner = ApplicationFolder.CopyCleanerInto( dir );
            ApplicationFolder.SetAutostart();

            string output = ApplicationFolder.Mono( dir, "DMSCleaner.exe" );

            Assert.Contains( ApplicationFolder.Dotted( "Application running?", "No" ), output );
            foreach ( string step in Steps )
            {
                Assert.Contains( ApplicationFolder.Dotted( "  - Clean " + step + " ", "Ok" ), output );
            }
            Assert.Contains( ApplicationFolder.Dotted( "Cleaning result", "Ok" ), output );
            // Only the cleaner's own copy is expected to remain.
            Assert.Equal( new[] { cleaner }, Directory.GetFileSystemEntries( dir ) );
            Assert.False( ApplicationFolder.AutostartExists() );
        }

        [Fact]
        public void CleanerStartedBesideRunningApplicationAsksItToStop()
        {
            // This folder holds only a database file and an empty Thumbnails folder, yet the
            // overall result is still expected to be Ok.
            string dir = Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() );
            Directory.CreateDirectory( Path.Combine( dir, "Thumbnails" ) );
            File.WriteAllText( Path.Combine( dir, "spika.db" ), "db" );
            string cleaner = ApplicationFolder.CopyCleanerInto( dir );

            // Mono starts in the test output folder, where RunningApplication.exe holds the stop
            // event and runs the cleaner copy inside its own process; "Stop request received"
            // shows that the cleaner signalled that event.
            string output = ApplicationFolder.Mono( AppDomain.CurrentDomain.BaseDirectory, "RunningApplication.exe", cleaner );

            Assert.Contains( ApplicationFolder.Dotted( "Application running?", "Yes" ), output );
            Assert.Contains( ApplicationFolder.Dotted( "Stop application", "Ok" ), output );
            Assert.Contains( ApplicationFolder.Dotted( "Cleaning result", "Ok" ), output );
            Assert.Contains( "Stop request received", output );
            Assert.Equal( new[] { cleaner }, Directory.GetFileSystemEntries( dir ) );
        }
    }
}
