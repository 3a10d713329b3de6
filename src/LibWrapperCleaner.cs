/*
 * Deletes the spika.db database, its spika.db-journal file and the Thumbnails folder from a given
 * directory. Each method returns true only when its item existed and was removed; an absent item
 * and any exception both give false, so the result cannot tell them apart.
 */
using System.IO;


namespace DMSCleaner
{
    public static class LibWrapperCleaner
    {        
        public static bool CleanSpikaDB( string _baseDirPath ) // spika.db
        {
            try
            {
                string filepath = Path.Combine( _baseDirPath, "spika.db" );
                if ( File.Exists( filepath ) )
                {
                    File.Delete( filepath );
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        public static bool CleanSpikaDB_Journal( string _baseDirPath ) // spika.db-journal
        {
            try
            {
                string filepath = Path.Combine( _baseDirPath, "spika.db-journal" );
                if ( File.Exists( filepath ) )
                {
                    File.Delete( filepath );
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        public static bool CleanThumbnails( string _baseDirPath ) // Thumbnails\\
        {
            try
            {
                string dirPath = Path.Combine( _baseDirPath, "Thumbnails\\" );
                // Delete(true) removes the folder with all its files and subfolders; a locked
                // entry throws and turns the result into false.
                DirectoryInfo DI = new DirectoryInfo( dirPath );
                if ( DI.Exists )
                {
                    DI.Delete( true );
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
