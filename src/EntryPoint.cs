/*
 * Runs the cleaner from the console: it finds the executable's directory, stops the running
 * application if its stop event exists, then deletes the leftovers and prints a coloured final
 * result. A missing path, or an application still running after MAX_COUNT attempts, ends the run
 * with Fail before anything is deleted.
 */
using System;


namespace DMSCleaner
{
    public class EntryPoint
    {
        const Int32 MAX_COUNT = 5;
        const Int32 TIMEOUT_LENGTH = 3000;

        public static void Main()
        {
            Output.AddLine( "Wireless Multiroom DMS: Cleaner" );

            /* Empty-1 */
            Output.AddEmptyLine();

            /* 1 */
            Output.Add( "Application path" );
            string basePath = Cleaner.GetPath();
            if ( !String.IsNullOrEmpty( basePath ) )
            {
                Output.AddLine( Output.OK );

                /* 2 */
                Output.Add( "Application running?" );

                if ( ActualApplicationStoperHelper.IsApplicationRunning() )
                {
                    Output.AddLine( Output.YES );

                    // Up to 5 attempts; a failed one waits TIMEOUT_LENGTH ms before printing Fail,
                    // and the fifth failure aborts the run.
                    for ( Int32 i = 0; i < MAX_COUNT; ++i )
                    {
                        Output.Add( "Stop application" );
                        if ( ActualApplicationStoperHelper.TryStop() )
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep( TIMEOUT_LENGTH );

                        Output.AddLine( Output.FAIL );
                        if ( i == MAX_COUNT - 1 )
                        {
                            Output.PrintCleanerResult( Output.FAIL );
                            return;
                        }
                    }

                    // Reached only through break, closing the last "Stop application" line with
                    // Ok.
                    Output.AddLine( Output.OK );
                }
                else
                {
                    Output.AddLine( Output.NO );
                }

                /* Empty-2 */
                Output.AddEmptyLine();

                Output.AddLine("Clean:");

                /* 3 */
                Cleaner.RunCleanWithOutput();

            }
            else
            {
                Output.AddLine( Output.FAIL );

                Output.PrintCleanerResult( Output.FAIL );
                return;
            }

            Output.PrintCleanerResult( Output.OK );
            // Only the success path waits for a key; the Fail paths end after PrintCleanerResult's
            // pause.
            Console.ReadKey();
        }
    }
}
