/*
 * Checks the console text that Output writes by swapping Console.Out for a string writer around
 * each call.
 */
using System;
using System.IO;
using Xunit;


namespace DMSCleaner.Tests
{
    public class OutputTests
    {
        /// <summary>
        /// Restoring Console.Out in finally keeps the real console in place for later tests even
        /// when a write throws.
        /// </summary>
        private static string Capture( Action write )
        {
            TextWriter console = Console.Out;
            StringWriter captured = new StringWriter();
            Console.SetOut( captured );
            try
            {
                write();
            }
            finally
            {
                Console.SetOut( console );
            }
            return captured.ToString();
        }

        [Fact]
        public void AddPadsLabelsShorterThanThirtyWithDots()
        {
            string label30 = new string( 'x', 30 );

            string written = Capture( () => { Output.Add( "Application path" ); Output.Add( label30 ); } );

            // "Application path" has 16 characters and gets 14 dots to reach 30; the 30-character
            // label gets none, and neither call ends the line.
            Assert.Equal( "Application path.............." + label30, written );
        }

        [Fact]
        public void AddLineWritesOkOrFail()
        {
            Assert.Equal( "Ok\nFail\n", Capture( () => { Output.AddLine( true ); Output.AddLine( false ); } ) );
        }

        [Fact]
        public void PrintCleanerResultWritesOnlyOkAndFail()
        {
            string written = Capture( () =>
            {
                Output.PrintCleanerResult( Output.OK );
                Output.PrintCleanerResult( Output.YES );
                Output.PrintCleanerResult( Output.FAIL );
            } );

            // The YES call is expected to write nothing; each of the other two writes a blank
            // line, then its dotted "Cleaning result" line.
            Assert.Equal( "\n" + ApplicationFolder.Dotted( "Cleaning result", "Ok" ) + "\n" + ApplicationFolder.Dotted( "Cleaning result", "Fail" ), written );
        }
    }
}
