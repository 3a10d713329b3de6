/*
 * Builds throwaway application folders, copies the cleaner under test into them, sets and checks
 * the per-user autostart value, and runs programs under mono to capture what they print. Create
 * and CopyCleanerInto prepare a folder, Mono runs the cleaner there, and Dotted builds the report
 * lines the tests then look for in that output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;


namespace DMSCleaner.Tests
{
    /// <summary>
    /// A temporary application folder, the autostart value and a mono start, for the tests.
    /// </summary>
    internal static class ApplicationFolder
    {
        private const string RUN_KEY = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
        private const string RUN_VALUE = "Wireless_Multiroom_DMS";

        public static string Create()
        {
            string dir = Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() );
            Directory.CreateDirectory( Path.Combine( dir, "Thumbnails", "sub" ) );
            Directory.CreateDirectory( Path.Combine( dir, "pcc" ) );
            // Each file holds its own relative path as text; the three entries with a slash land
            // in the subfolders made above, so the Thumbnails and pcc folders are nested and not
            // empty.
            foreach ( string file in new[] { "ApplicationInfo.xml", "spika.db", "spika.db-journal", "log4net.xml", "Thumbnails/a.jpg", "Thumbnails/sub/b.jpg", "pcc/c.log" } )
            {
                File.WriteAllText( Path.Combine( dir, file ), file );
            }
            return dir;
        }

        public static string CopyCleanerInto( string dir )
        {
            string cleaner = Path.Combine( dir, "DMSCleaner.exe" );
            // The assembly that holds Output is the cleaner itself, copied under the executable
            // name the run tests start.
            File.Copy( typeof( Output ).Assembly.Location, cleaner );
            return cleaner;
        }

        public static void SetAutostart()
        {
            using ( RegistryKey key = Registry.CurrentUser.CreateSubKey( RUN_KEY ) )
            {
                key.SetValue( RUN_VALUE, "DMS.exe" );
            }
        }

        public static bool AutostartExists()
        {
            using ( RegistryKey key = Registry.CurrentUser.OpenSubKey( RUN_KEY ) )
            {
                // OpenSubKey returns null when the Run key is missing, which counts as no
                // autostart.
                return key != null && key.GetValue( RUN_VALUE ) != null;
            }
        }

        /// <summary>
        /// Starts mono in the folder with MONO_IOMAP=all and no input, and returns what it printed.
        /// </summary>
        public static string Mono( string workDir, params string[] args )
        {
            ProcessStartInfo start = new ProcessStartInfo( "mono", string.Join( " ", args.Select( a => "\"" + a + "\"" ) ) )
            {
                WorkingDirectory = workDir,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using ( Process process = Process.Start( start ) )
            {
                // Closing input at once gives the child end-of-input, so any console read in it
                // returns instead of waiting on the test.
                process.StandardInput.Close();
                // Reading all output before WaitForExit keeps a full output pipe from stalling the
                // child while the test waits for it.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        public static string Dotted( string label, string result )
        {
            // Example: "Cleaning result" has 15 characters, so 15 dots follow it, then the result
            // and a newline; a label of 30 or more characters gets no dots.
            return label.PadRight( 30, '.' ) + result + "\n";
        }
    }
}
