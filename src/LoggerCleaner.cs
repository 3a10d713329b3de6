/*
 * Deletes log4net.xml and the pcc folder from a given directory under the same contract as the
 * other cleaners: true only when the item existed and was removed, false when it was absent or an
 * exception occurred.
 */
using System.IO;


namespace DMSCleaner
{
    public static class LoggerCleaner
    {
        public static bool CleanLog4netXML( string _baseDirPath ) // log4net.xml
        {
            try
            {
                string filepath = Path.Combine( _baseDirPath, "log4net.xml" );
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

        public static bool CleanPCC( string _baseDirPath ) // pcc\\
        {
            try
            {
                string dirPath = Path.Combine( _baseDirPath, "pcc\\" );
                DirectoryInfo DI = new DirectoryInfo( dirPath );
                if ( DI.Exists )
                {
                    // Recursive, so the folder goes together with everything inside it.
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
