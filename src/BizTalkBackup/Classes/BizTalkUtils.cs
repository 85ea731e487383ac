/*
 * Reads the management database server and database name from the BizTalk administration key under
 * HKEY_LOCAL_MACHINE. Both methods open the same key, read one value and close the key whether the
 * read succeeds or fails. Any error, including a missing key or a missing value, is rethrown to
 * the caller.
 */
using System.Management;

namespace ZalsaVel.BizTalk
{
    static class BizTalkUtils
    {


        public static string GetCurrentBizTalkSqlServer()
        {
            string mgmtSql = ".";

            Microsoft.Win32.RegistryKey adminKey = null;

            try
            {
                adminKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(bizTalkAdminKey);
                mgmtSql = adminKey.GetValue("MgmtDBServer").ToString();
                adminKey.Close();
            }
            catch
            {
                // adminKey is still null if OpenSubKey itself threw, so it is checked before it is
                // closed.
                if (adminKey != null)
                {
                    adminKey.Close();
                }
                throw;
            }

            return mgmtSql;
        }
        public static string GetCurrentBizTalkMgmtDb()
        {
            string mgmtDb = "BizTalkMgmtDb";

            Microsoft.Win32.RegistryKey adminKey = null;

            try
            {
                adminKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(bizTalkAdminKey);
                mgmtDb = adminKey.GetValue("MgmtDBName").ToString();
                adminKey.Close();
            }
            catch
            {
                if (adminKey != null)
                {
                    adminKey.Close();
                }
                throw;
            }

            return mgmtDb;
        }

        /// <summary>
        /// Relative to LocalMachine and shared by both lookups.
        /// </summary>
        private static string bizTalkAdminKey = @"Software\Microsoft\BizTalk Server\3.0\Administration";

        
    }
}
