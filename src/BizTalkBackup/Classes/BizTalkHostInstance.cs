/*
 * Carries one host instance's server, host, logon account, disabled flag and numeric service state
 * as settable properties.
 */
namespace ZalsaVel.BizTalk
{
    public class BizTalkHostInstance
    {
        public string ServerName { get; set; }
        public string HostName { get; set; }
        public string Logon { get; set; }
        public bool IsDisabled { get; set; }
        public int ServiceState { get; set; }
    }
}
