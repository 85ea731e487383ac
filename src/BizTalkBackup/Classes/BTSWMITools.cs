/*
 * Reads BizTalk group configuration from the local machine's BizTalk WMI namespace and turns each
 * WMI instance into a plain data object. Every public method builds a ManagementClass for one WMI
 * class, enumerates all of its instances with GetInstances and copies selected properties into a
 * new list. Each call is therefore a fresh query, and nothing is cached. Receive and send handlers
 * come back in the same BizTalkAdapterHandler shape, and the caller pairs them with adapters by
 * matching adapter names.
 */
using System;
using System.Collections.Generic;
using System.Management;


namespace ZalsaVel.BizTalk
{
    /// <summary>
    /// Holds no state besides constant WMI class names, so the methods can be called in any order
    /// and repeated.
    /// </summary>
    public static class BTSWMITools
    {
        // Namespace for WMI
        private const string bts_WMINameSpace             = "root\\MicrosoftBizTalkServer";
        private const string bts_HostSettingClassName     = "MSBTS_HostSetting";      // Hosts
        private const string bts_ServerAppTypeClassName   = "MSBTS_ServerHost";
        private const string bts_HostInstanceClassName    = "MSBTS_HostInstance";
        private const string bts_AdapterSettingClassName  = "MSBTS_AdapterSetting";   // Adapters
        private const string bts_ReceiveHandlerClassName  = "MSBTS_ReceiveHandler";
        private const string bts_SendHandlerClassName     = "MSBTS_SendHandler2";
        private const string bts_ServerClassName          = "MSBTS_Server";           // Group Servers


        public static List<string> GetGroupServerNames()
        {
            List<string> groupServers = new List<string>();

            // A scope with no server part resolves against the local computer, so the results
            // describe the group as seen from the machine this runs on.
            ManagementClass managementClass = new ManagementClass(bts_WMINameSpace,
                                                                  bts_ServerClassName,
                                                                  new ObjectGetOptions());
            // Iterate through results
            foreach (ManagementObject groupServer in managementClass.GetInstances())
            {
                groupServers.Add(groupServer["Name"].ToString());
            }

            return groupServers;
        }

        public static List<BizTalkHost> GetBizTalkHosts()
        {
            List<BizTalkHost> hosts = new List<BizTalkHost>();

            ManagementClass managementClass = new ManagementClass(bts_WMINameSpace,
                                                                  bts_HostSettingClassName,
                                                                  new ObjectGetOptions());

            foreach (ManagementObject manObj in managementClass.GetInstances())
            {
                // Boolean WMI values become "True" or "False" through ToString, which bool.Parse
                // reads back, and HostType is parsed as an integer. If any of these properties is
                // null, ToString throws and the whole host list is lost.
                hosts.Add(new BizTalkHost()
                    {
                        HostName = manObj["Name"].ToString(),
                        NTGroupName = manObj["NTGroupName"].ToString(),
                        IsDefault = bool.Parse(manObj["IsDefault"].ToString()),
                        HostTracking = bool.Parse(manObj["HostTracking"].ToString()),
                        AuthTrusted = bool.Parse(manObj["AuthTrusted"].ToString()),
                        HostType = int.Parse(manObj["HostType"].ToString()),
                        Is32BitOnly = bool.Parse(manObj["IsHost32BitOnly"].ToString())
                    });
            }

            return hosts;
        }

        public static List<BizTalkHostInstance> GetBizTalkHostInstances()
        {
            List<BizTalkHostInstance> hostInstances = new List<BizTalkHostInstance>();

            ManagementClass managementClass = new ManagementClass(bts_WMINameSpace,
                                                                  bts_HostInstanceClassName,
                                                                  new ObjectGetOptions());

            foreach (ManagementObject manObj in managementClass.GetInstances())
            {
                // ServerName is taken from the RunningServer property. ServiceState is kept as the
                // raw WMI integer and is not mapped to a name.
                hostInstances.Add(new BizTalkHostInstance()
                    {
                        ServerName = manObj["RunningServer"].ToString(),
                        HostName = manObj["HostName"].ToString(),
                        Logon = manObj["Logon"].ToString(),
                        IsDisabled = bool.Parse(manObj["IsDisabled"].ToString()),
                        ServiceState = int.Parse(manObj["ServiceState"].ToString())
                    });
            }

            return hostInstances;
        }

        public static List<BizTalkAdapter> GetBizTalkAdapters()
        {
            List<BizTalkAdapter> adapters = new List<BizTalkAdapter>();

            ManagementClass managementClass = new ManagementClass(bts_WMINameSpace,
                                                                  bts_AdapterSettingClassName,
                                                                  new ObjectGetOptions());

            foreach (ManagementObject manObj in managementClass.GetInstances())
            {
                // Type takes the MgmtCLSID property. Comment uses ?. so an adapter without a
                // comment gives a null Comment instead of an exception.
                adapters.Add(new BizTalkAdapter()
                    {
                        Name = manObj["Name"].ToString(),
                        Type = manObj["MgmtCLSID"].ToString(),
                        Comment = manObj["Comment"]?.ToString()
                    });
            }

            return adapters;
        }

        public static List<BizTalkAdapterHandler> GetBizTalkReceiveHandlers()
        {
            List<BizTalkAdapterHandler> adapterHandlers = new List<BizTalkAdapterHandler>();

            ManagementClass managementClass = new ManagementClass(bts_WMINameSpace,
                                                                  bts_ReceiveHandlerClassName,
                                                                  new ObjectGetOptions());

            foreach (ManagementObject manObj in managementClass.GetInstances())
            {
                // One entry is produced per handler, so an adapter that has handlers on several
                // hosts appears once for each host.
                adapterHandlers.Add(new BizTalkAdapterHandler()
                {
                    Adapter = manObj["AdapterName"].ToString(),
                    HostName = manObj["HostName"].ToString()
                });
            }

            return adapterHandlers;
        }

        public static List<BizTalkAdapterHandler> GetBizTalkSendHandlers()
        {
            List<BizTalkAdapterHandler> adapterHandlers = new List<BizTalkAdapterHandler>();

            ManagementClass managementClass = new ManagementClass(bts_WMINameSpace,
                                                                  bts_SendHandlerClassName,
                                                                  new ObjectGetOptions());

            foreach (ManagementObject manObj in managementClass.GetInstances())
            {
                // Uses the same mapping as receive handlers but reads the send handler class. The
                // two lists stay separate so the caller can tell the direction.
                adapterHandlers.Add(new BizTalkAdapterHandler()
                {
                    Adapter = manObj["AdapterName"].ToString(),
                    HostName = manObj["HostName"].ToString()
                });
            }

            return adapterHandlers;
        }


        

    }

    /// <summary>
    /// Pairs an adapter name with a host name. Program matches Adapter against BizTalkAdapter.Name
    /// with exact string equality.
    /// </summary>
    public class BizTalkAdapterHandler
    {
        public string Adapter { get; set; }
        public string HostName { get; set; }

        public BizTalkAdapterHandler()
        { }
    }
 }
