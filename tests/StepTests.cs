/*
 * Calls each cleaning step directly and checks that it succeeds once and fails when nothing is
 * left. The stop step runs against a held event, the autostart step against the registry value,
 * and the file steps against a prepared folder.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;


namespace DMSCleaner.Tests
{
    public class StepTests
    {
        [Fact]
        public void StopStepSucceedsOnlyOnceTheApplicationHasClosedItsEvent()
        {
            using ( EventWaitHandle application = new EventWaitHandle( false, EventResetMode.ManualReset, "DMSSettigs - 924DB299-F066-46AE-A05C-232F00B71439 -stop" ) )
            {
                // While the test still holds the event, TryStop is expected to return false yet
                // signal it; once the handle is disposed, the same call returns true.
                Assert.False( ActualApplicationStoperHelper.TryStop() );
                Assert.True( application.WaitOne( 0 ) );
            }
            Assert.True( ActualApplicationStoperHelper.TryStop() );
        }

        [Fact]
        public void RegisterStepDeletesAutostartValueAndFailsWhenAbsent()
        {
            ApplicationFolder.SetAutostart();

            Assert.True( RegisterCleaner.Clean() );
            Assert.False( ApplicationFolder.AutostartExists() );
            // A second run finds no value to delete and reports failure.
            Assert.False( RegisterCleaner.Clean() );
        }

        [Fact]
        public void EachFileStepRemovesItsFileOrFolderAndFailsWhenAbsent()
        {
            string dir = ApplicationFolder.Create();
            (string item, Func<string, bool> clean)[] steps =
            {
                ( "ApplicationInfo.xml", ApplicationCleaner.CleanApplicationInfoXML ), ( "spika.db", LibWrapperCleaner.CleanSpikaDB ),
                ( "spika.db-journal", LibWrapperCleaner.CleanSpikaDB_Journal ), ( "log4net.xml", LoggerCleaner.CleanLog4netXML ),
                ( "Thumbnails", LibWrapperCleaner.CleanThumbnails ), ( "pcc", LoggerCleaner.CleanPCC )
            };

            foreach ( (string item, Func<string, bool> clean) in steps )
            {
                string path = Path.Combine( dir, item );
                // Each step takes the folder, not the item path; Thumbnails and pcc hold nested
                // files, so those steps must remove folders along with their contents.
                Assert.True( clean( dir ), item );
                Assert.False( File.Exists( path ) || Directory.Exists( path ), item );
                Assert.False( clean( dir ), item );
            }
            // Together the six steps cover every item that Create makes.
            Assert.Empty( Directory.GetFileSystemEntries( dir ) );
        }
    }
}
