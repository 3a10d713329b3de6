// Stand-in for the application that the cleaner cleans up after; that application is another
// program and is not rebuilt here. It holds the named event that the cleaner looks for and runs
// the cleaner inside its own process, since under Mono a named event is seen only by the process
// that made it.
using System;
using System.Threading;


namespace RunningApplication
{
    public static class Program
    {
        // The name that DMSCleaner.ActualApplicationStoperHelper opens: APPLICATION_UUID + STOP_ARG.
        private const string STOP_EVENT_NAME = "DMSSettigs - 924DB299-F066-46AE-A05C-232F00B71439 -stop";

        public static void Main( string[] args )
        {
            EventWaitHandle stopEvent = new EventWaitHandle( false, EventResetMode.ManualReset, STOP_EVENT_NAME );
            bool stopRequested = false;
            // On the stop request the application exits, which closes its event.
            Thread application = new Thread( () => { stopEvent.WaitOne(); stopRequested = true; stopEvent.Dispose(); } ) { IsBackground = true };
            application.Start();

            // A second AppDomain keeps the cleaner's entry assembly, and so the folder it
            // cleans, its own.
            AppDomain.CreateDomain( "Cleaner" ).ExecuteAssembly( args[0] );
            Console.WriteLine( stopRequested ? "Stop request received" : "No stop request" );
        }
    }
}
