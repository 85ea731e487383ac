using System.Management;

namespace ZalsaVel.BizTalk
{
    static class BizTalkUtils
    {


        public static string GetCurrentBizTalkSqlServer()
        {
            string mgmtSql = ".";

            Microsoft.Win32.RegistryKey instXMLkey = null;

            try
            {
                instXMLkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(bizTalkAdminKey);
                mgmtSql = instXMLkey.GetValue("MgmtDBServer").ToString();
                instXMLkey.Close();
            }
            catch
            {
                if (instXMLkey != null)
                {
                    instXMLkey.Close();
                }
                throw;
            }

            return mgmtSql;
        }
        public static string GetCurrentBizTalkMgmtDb()
        {
            string mgmtDb = "BizTalkMgmtDb";

            Microsoft.Win32.RegistryKey instXMLkey = null;

            try
            {
                instXMLkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(bizTalkAdminKey);
                mgmtDb = instXMLkey.GetValue("MgmtDBName").ToString();
                instXMLkey.Close();
            }
            catch
            {
                if (instXMLkey != null)
                {
                    instXMLkey.Close();
                }
                throw;
            }

            return mgmtDb;
        }

        private static string bizTalkAdminKey = @"Software\Microsoft\BizTalk Server\3.0\Administration";

        
    }
}
