/*
 * Plain property bags, each holding one BizTalk host or one adapter as read from WMI. The WMI
 * tools fill them, and the environment config writer turns each property into an XML attribute.
 */
using System;

namespace ZalsaVel.BizTalk
{
    public class BizTalkHost
    {
        public string HostName { get; set; }
        public string NTGroupName { get; set; }
        public bool IsDefault { get; set; }
        public bool HostTracking { get; set; }
        public bool AuthTrusted { get; set; }
        public int HostType { get; set; }
        public bool Is32BitOnly { get; set; }

        public BizTalkHost()
        { }
    }

    public class BizTalkAdapter
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Comment { get; set; }

        public BizTalkAdapter()
        { }
    }


}
