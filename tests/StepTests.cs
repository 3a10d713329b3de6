using System;
using System.IO;
using Xunit;


namespace DMSCleaner.Tests
{
    public class StepTests
    {
        [Fact]
        public void RegisterStepDeletesAutostartValueAndFailsWhenAbsent()
        {
            ApplicationFolder.SetAutostart();

            Assert.True( RegisterCleaner.Clean() );
            Assert.False( ApplicationFolder.AutostartExists() );
            Assert.False( RegisterCleaner.Clean() );
        }

        [Fact]
        public void EachFileStepRemovesItsFileOrFolderAndFailsWhenAbsent()
        {
            string dir = ApplicationFolder.Create();
            Func<string, bool>[] steps =
            {
                ApplicationCleaner.CleanApplicationInfoXML, LibWrapperCleaner.CleanSpikaDB, LibWrapperCleaner.CleanSpikaDB_Journal,
                LoggerCleaner.CleanLog4netXML, LibWrapperCleaner.CleanThumbnails, LoggerCleaner.CleanPCC
            };

            for ( int i = 0; i < steps.Length; ++i )
            {
                string item = Path.Combine( dir, ApplicationFolder.Items[i] );
                Assert.True( steps[i]( dir ), ApplicationFolder.Items[i] );
                Assert.False( File.Exists( item ) || Directory.Exists( item ), ApplicationFolder.Items[i] );
                Assert.False( steps[i]( dir ), ApplicationFolder.Items[i] );
            }
            Assert.Empty( Directory.GetFileSystemEntries( dir ) );
        }
    }
}
