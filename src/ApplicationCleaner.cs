/*
 * Deletes ApplicationInfo.xml from a given directory, returning true only when the file existed
 * and was removed; a missing file or any exception, such as a locked file, gives false.
 */
using System.IO;


namespace DMSCleaner
{
    public static class ApplicationCleaner
    {
        public static bool CleanApplicationInfoXML( string _baseDirPath ) // ApplicationInfo.xml
        {
            try
            {
                string filepath = Path.Combine( _baseDirPath, "ApplicationInfo.xml" );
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
    }
}
