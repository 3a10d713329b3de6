/*
 * Finds the directory of the running executable and deletes the application's leftovers there: an
 * autostart registry value, ApplicationInfo.xml, spika.db with its journal, the Thumbnails and pcc
 * folders, and log4net.xml. RunCleanWithOutput and RunClean run the same seven steps in the same
 * order; the first prints each step's label with Ok or Fail, the second ignores the results. The
 * parameterless overloads take the directory from GetPath, and a null or blank directory stops
 * both before any step runs.
 */
using System;
using System.IO;
using System.Reflection;


namespace DMSCleaner
{
    class Cleaner
    {
        /// <summary>
        /// Возвращает путь до Assembly если это получается сделать
        /// 
        /// - не должен изменяться в процессе работы приложения
        /// </summary>
        
        public static String GetPath()
        {
            String s_Path = String.Empty;
            try
            {
                s_Path = Assembly.GetEntryAssembly().Location;
                // Removing the file name leaves the directory with its trailing separator, so a
                // location ending in \App\Tool.exe becomes one ending in \App\, ready for
                // Path.Combine.
                s_Path = s_Path.Replace( Path.GetFileName( s_Path ), String.Empty );
                return s_Path;
            }
            catch
            {
                // Any failure, such as no entry assembly being available, yields null, which Main
                // and the clean methods treat as no path.
                return null;
            }
        }

        internal static void RunCleanWithOutput()
        {
            RunCleanWithOutput(
                GetPath() );
        }

        internal static void RunCleanWithOutput( string baseDirPath )
        {
            if ( String.IsNullOrWhiteSpace( baseDirPath ) )
            {
                return;
            }

            /* 1 */
            Output.Add( "  - Clean Register " );
            // Each step runs whatever the earlier ones returned; Fail means the item was missing
            // or could not be removed, since every cleaner returns false in both cases.
            Output.AddLine( RegisterCleaner.Clean() );

            /* 2 */
            Output.Add( "  - Clean ApplicationInfo.xml " );
            Output.AddLine( ApplicationCleaner.CleanApplicationInfoXML( baseDirPath ) );

            /* 3 */
            Output.Add( "  - Clean spika.db " );
            Output.AddLine( LibWrapperCleaner.CleanSpikaDB( baseDirPath ) );

            /* 4 */
            Output.Add( "  - Clean spika.db-journal " );
            Output.AddLine( LibWrapperCleaner.CleanSpikaDB_Journal( baseDirPath ) );

            /* 5 */
            Output.Add( "  - Clean Thumbnails " );
            Output.AddLine( LibWrapperCleaner.CleanThumbnails( baseDirPath ) );

            /* 6 */
            Output.Add( "  - Clean log4net.xml " );
            Output.AddLine( LoggerCleaner.CleanLog4netXML( baseDirPath ) );

            /* 7 */
            Output.Add( "  - Clean pcc " );
            Output.AddLine( LoggerCleaner.CleanPCC( baseDirPath ) );

            
        }

        internal static void RunClean()
        {
            RunClean(
                GetPath() );
        }

        internal static void RunClean( string baseDirPath )
        {
            if ( String.IsNullOrWhiteSpace( baseDirPath ) )
            {
                return;
            }

            /* 1 */
            RegisterCleaner.Clean();

            /* 2 */
            ApplicationCleaner.CleanApplicationInfoXML( baseDirPath );

            /* 3 */
            LibWrapperCleaner.CleanSpikaDB( baseDirPath );

            /* 4 */
            LibWrapperCleaner.CleanSpikaDB_Journal( baseDirPath );

            /* 5 */
            LibWrapperCleaner.CleanThumbnails( baseDirPath );

            /* 6 */
            LoggerCleaner.CleanLog4netXML( baseDirPath );

            /* 7 */
            LoggerCleaner.CleanPCC( baseDirPath );
        }
    }
}
