/*
 * Detects and stops another running application through a named system event: the event's
 * existence means the application is running, and setting it asks the application to stop.
 * IsApplicationRunning and TryStop each open the event by name afresh, so no handle is kept
 * between calls.
 */
using System.Threading;


namespace DMSCleaner
{
    internal static class ActualApplicationStoperHelper
    {
        private static readonly string APPLICATION_UUID = "DMSSettigs - 924DB299-F066-46AE-A05C-232F00B71439";

        private static readonly string STOP_ARG = " -stop";

        public static bool IsApplicationRunning()
        {
            // Opening by name succeeds only while the event exists, so the handle serves only as a
            // probe and is disposed at once.
            EventWaitHandle startExistenceEventWaitHandle = FindActualApplicationEventWaitHandle( APPLICATION_UUID + STOP_ARG );
            if ( startExistenceEventWaitHandle == null )
            {
                return false;
            }
            startExistenceEventWaitHandle.Dispose();
            return true;
        }

        public static bool TryStop()
        {
            if ( IsApplicationRunning() )
            {
                EventWaitHandle startExistenceEventWaitHandle = FindActualApplicationEventWaitHandle( APPLICATION_UUID + STOP_ARG );
                return NotifyToStop( startExistenceEventWaitHandle );
            }
            // With no event found there is nothing to stop, so success is reported.
            return true;
        }

        private static bool NotifyToStop( EventWaitHandle _handle )
        {
            // Setting the event is the stop request; the application has stopped once its event is
            // gone, and the caller's attempts, 3000 ms apart, wait for that.
            _handle.Set();
            _handle.Dispose();
            return !IsApplicationRunning();
        }

        private static EventWaitHandle FindActualApplicationEventWaitHandle( string _eventWaitHandleName )
        {
            try
            {
                return EventWaitHandle.OpenExisting( _eventWaitHandleName );
            }
            catch
            {
                // Any failure to open, not only a missing event, is treated as not running.
                return null;
            }
        }
    }
}
