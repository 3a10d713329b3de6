/*
 * Writes the cleaner's console report with a short pause before each write. Add pads a label with
 * dots to MAX_LEN characters so that the Ok, Fail, Yes or No written next by AddLine lines up in
 * one column.
 */
using System;
using System.Threading;


namespace DMSCleaner
{
    public static class Output
    {
        private const Int32 TIMEOUT_MIN = 100, TIMEOUT_MAX = 5000;
        private const Int32 MAX_LEN = 30;
        private const Char SPLITER = '.';

        public const String OK = "Ok";
        public const String YES = "Yes";
        public const String NO = "No";
        public const String FAIL = "Fail";

        public static void PrintCleanerResult( String result )
        {
            // Only OK and FAIL are printed; the colour set here is never reset, so it applies to
            // every later write.
            if ( result == OK || result == FAIL )
            {
                if ( result == OK )
                    Console.ForegroundColor = ConsoleColor.Green;
                if ( result == FAIL )
                    Console.ForegroundColor = ConsoleColor.Red;

                AddEmptyLine();
                Add( "Cleaning result" );
                AddLine( result );

                Thread.Sleep( TIMEOUT_MAX );
            }
        }

        public static void Add( String msg, Boolean needDotted = true )
        {
            Thread.Sleep( TIMEOUT_MIN );
            Console.Write( msg );
            // For example "Application path" has 16 characters, so 14 dots follow; empty labels
            // and labels of 30 or more characters get no dots.
            if ( needDotted && msg.Length > 0 && msg.Length < MAX_LEN )
                Console.Write( new String( SPLITER, MAX_LEN - msg.Length ) );
        }

        public static void AddLine( String msg )
        {
            Add( msg + "\n", false );
        }

        public static void AddLine( Boolean res )
        {
            if ( res )
                Add( OK + "\n", false );
            else
                Add( FAIL + "\n", false );
        }

        public static void AddEmptyLine()
        {
            AddLine( String.Empty );
        }
    }    
}
