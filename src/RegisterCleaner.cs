/*
 * Removes the Wireless_Multiroom_DMS value from the current user's Run key; a missing key or value
 * throws inside the try, so the result is false.
 */
using Microsoft.Win32;


namespace DMSCleaner
{
    public static class RegisterCleaner
    {
        public static bool Clean()
        {
            try
            {
                using ( RegistryKey rkApp = Registry.CurrentUser.OpenSubKey( "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true ) )
                {
                    rkApp.DeleteValue( "Wireless_Multiroom_DMS" );
                }
            }
            catch
            {
                return false;
            }
            
            return true;
        }
    }
}
