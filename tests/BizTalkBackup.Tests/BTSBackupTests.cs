/*
 * Runs the built BTSBackup.exe as a child process under mono, one run per call to Run, and checks
 * the files and console text each switch produces. Each test gets a fresh working directory under
 * the temp folder, which Dispose deletes afterwards. Run points the registry and BIZTALK_STUB_DIR
 * at folders under stubs/, so the program and the ExplorerOM and Management classes read the
 * sample group from there. InstallDir and InstallBTSTask build a fake install folder, Names lists
 * the output files in a fixed order, and CommandLineRules calls CommandLineUtils directly without
 * starting a process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using ZalsaVel.Utilities;

namespace BizTalkBackup.Tests
{
    // Starts the built BTSBackup.exe under Mono, as a user does, in a temporary working directory,
    // with the registry store and the sample group of stubs/.
    public class BTSBackupTests : IDisposable
    {
        static readonly string bin = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Static initializers run in textual order, so bin is already set when FindStubs reads it;
        /// declaring stubs above bin would hand FindStubs a null path.
        /// </summary>
        static readonly string stubs = FindStubs();
        /// <summary>
        /// An instance field, so each test gets its own directory, and the Guid keeps concurrent
        /// runs apart.
        /// </summary>
        readonly string work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "btsbackup-" + Guid.NewGuid())).FullName;

        static string FindStubs()
        {
            // Walks up from the output folder until a parent holds stubs/; if no parent does,
            // GetDirectoryName of the root returns null and Path.Combine throws.
            string dir = bin;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "stubs");
        }

        public void Dispose()
        {
            Directory.Delete(work, true);
        }

        string Run(params string[] args)
        {
            // Each argument is wrapped in double quotes, so a value with spaces, such as a -btsdir
            // path, reaches the program as one argument.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "BTSBackup.exe") + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                // Output redirection and per-process environment variables both need
                // UseShellExecute off.
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = work
            };
            // Mono reads its registry from this folder, so registry lookups return the sample
            // values.
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(stubs, "registry");
            info.EnvironmentVariables["BIZTALK_STUB_DIR"] = Path.Combine(stubs, "data");
            using (Process process = Process.Start(info))
            {
                // The output is read to the end before waiting, because a full pipe buffer would
                // block the child and WaitForExit would never return.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // Every run must exit with 0, including the one that reports a missing
                // BTSTask.exe.
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        // An install dir in the working directory holding the given files
        string InstallDir(params string[] files)
        {
            // The folder is always work/BizTalk; each file is written with its own relative path
            // as content.
            string dir = Directory.CreateDirectory(Path.Combine(work, "BizTalk")).FullName;
            foreach (string file in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, file)));
                File.WriteAllText(Path.Combine(dir, file), file);
            }
            return dir;
        }

        string[] Names(string dir)
        {
            // Ordinal order puts capitals first, so "Profile.XML" and "View.btt" sort before
            // "web.config".
            return Directory.GetFiles(Path.Combine(work, dir)).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        static string Attributes(XElement element)
        {
            // Values are joined in document order, and an empty attribute leaves two bars
            // together, as in "CORP\svc-bts||true".
            return string.Join("|", element.Attributes().Select(a => a.Value));
        }

        [Fact]
        public void HelpPrintsUsage()
        {
            // With no arguments and with /h the program prints the same usage text.
            Assert.StartsWith("Usage: BTSBackup.exe [-config:path]", Run());
            Assert.StartsWith("Usage: BTSBackup.exe [-config:path]", Run("/h"));
        }

        [Fact]
        public void CompCopiesCustomComponentsOnly()
        {
            string dir = InstallDir("Messaging Components/Custom.Adapter.dll", "Messaging Components/Microsoft.BizTalk.Adapter.dll",
                                    "Pipeline Components/Custom.Pipeline.dll", "Pipeline Components/Microsoft.BizTalk.Pipeline.dll");
            Run("-comp:comp", "-btsdir:" + dir);
            // Files named Microsoft.* are expected to stay behind in both component folders.
            Assert.Equal(new[] { "Custom.Adapter.dll" }, Names("comp/Messaging Components"));
            Assert.Equal(new[] { "Custom.Pipeline.dll" }, Names("comp/Pipeline Components"));
        }

        [Fact]
        public void TrackCopiesFilesWithTrackingEndings()
        {
            string dir = InstallDir("Tracking/Profile.XML", "Tracking/View.btt", "Tracking/web.config", "Tracking/Report.xlsx", "Tracking/notes.txt");
            Run("-track:track", "-btsdir:" + dir);
            // The .XML file is expected despite its capitals, while .xlsx and .txt are left out.
            Assert.Equal(new[] { "Profile.XML", "View.btt", "web.config" }, Names("track"));
        }

        [Fact]
        public void LogWritesEveryLineAndMacroBecomesToday()
        {
            string dir = InstallDir("Tracking/Profile.xml");
            string output = Run("-track:track/{yyyy-MM-dd}", "-log", "-btsdir:" + dir);
            // The {yyyy-MM-dd} part of the target path is expected to become today's date.
            Assert.Equal(new[] { "Profile.xml" }, Names("track/" + DateTime.Now.ToString("yyyy-MM-dd")));
            string log = File.ReadAllText(Path.Combine(work, "BTSBackup.log"));
            string[] lines = output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // The log must hold exactly as many CRLF lines as stdout, and each stdout line must
            // appear after a colon.
            Assert.Equal(lines.Length, log.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
            foreach (string line in lines)
                Assert.Contains(":" + line.TrimEnd('\r') + "\r\n", log);
        }

        [Fact]
        public void EnvConfigDescribesHostsInstancesAndAdapters()
        {
            Run("-envconfig:env");
            XElement root = XDocument.Load(Path.Combine(work, "env/BtsAdminConfiguration.xml")).Root;
            Assert.Equal(new[] { "BizTalkServerApplication|BizTalk Application Users|True|True|False|1|False",
                                 "BizTalkServerIsolatedHost|BizTalk Isolated Host Users|False|False|True|2|True" },
                         root.Element("Hosts").Elements("Host").Select(Attributes));
            Assert.Equal(new[] { @"BTSSRV01|BizTalkServerApplication|CORP\svc-bts||true|False|4",
                                 @"BTSSRV02|BizTalkServerApplication|CORP\svc-bts||true|True|1",
                                 @"BTSSRV01|BizTalkServerIsolatedHost|CORP\svc-btsiso||true|False|8" },
                         root.Element("HostInstances").Elements("HostInstance").Select(Attributes));
            // Each adapter's attributes are followed by one " Name:values" part per handler
            // element; SMTP has an empty third attribute, hence "| SendHandler".
            Assert.Equal(new[] { "FILE|{5E49E3A6-B4FC-4077-B44C-22F34A242FDB}|FILE adapter ReceiveHandler:BizTalkServerApplication SendHandler:BizTalkServerApplication",
                                 "SMTP|{9A7B0162-2CD5-4F61-B7EB-C40A3442A5F8}| SendHandler:BizTalkServerIsolatedHost" },
                         root.Element("Adapters").Elements("Adapter").Select(a => Attributes(a) + string.Concat(a.Elements().Select(h => " " + h.Name + ":" + Attributes(h)))));
        }

        [Fact]
        public void ConfigCopiesServiceConfigsOfEachServerShare()
        {
            // On Unix the backslashes are not separators, so this creates one directory inside
            // work whose whole name is the share path.
            string share = Path.Combine(work, @"\\BTSSRV01\c$\Program Files\Microsoft BizTalk Server 2010");
            Directory.CreateDirectory(share);
            foreach (string file in new[] { "BTSNTSvc.exe.config", "BTSNTSvc64.exe.config", "BizTalkMgmtDbConfigurationBackup.xml", "BTSNTSvc.exe", "readme.txt" })
                File.WriteAllText(Path.Combine(share, file), file);
            string output = Run("-config:config");
            Assert.Equal(new[] { "BTSSRV01BTSNTSvc.exe.config", "BTSSRV01BTSNTSvc64.exe.config", "BTSSRV01BizTalkMgmtDbConfigurationBackup.xml" }, Names("config"));
            // BTSSRV02 has no share folder, yet the program is expected to report trying it.
            Assert.Contains("Backing up config files from BTSSRV02", output);
        }

        string InstallBTSTask()
        {
            string dir = InstallDir();
            // BTSTask.exe is built next to the tests and copied into the install dir, where the
            // program looks for it.
            File.Copy(Path.Combine(bin, "BTSTask.exe"), Path.Combine(dir, "BTSTask.exe"));
            return dir;
        }

        [Fact]
        public void AppsExportsPackageOfEachUserApplication()
        {
            Run("-apps:apps", "-btsdir:" + InstallBTSTask());
            // One package per user application is expected, named after the application.
            Assert.Equal(new[] { "Invoice Processing.msi", "Orders.msi" }, Names("apps"));
            Assert.Contains("Application: Orders", File.ReadAllText(Path.Combine(work, "apps/Orders.msi")));
        }

        [Fact]
        public void BindExportsBindingsOfEachUserApplication()
        {
            Run("-bind:bind", "-btsdir:" + InstallBTSTask());
            Assert.Equal(new[] { "Invoice Processing.BindingInfo.xml", "Orders.BindingInfo.xml" }, Names("bind"));
            Assert.Equal("Orders", XDocument.Load(Path.Combine(work, "bind/Orders.BindingInfo.xml")).Root.Attribute("ApplicationName").Value);
        }

        [Fact]
        public void AppsAndBindWithoutBTSTaskExportNothing()
        {
            Assert.Contains("Could not locate BTSTask.exe!", Run("-apps:apps", "-bind:bind"));
            // Without BTSTask.exe, neither output directory may be created.
            Assert.False(Directory.Exists(Path.Combine(work, "apps")) || Directory.Exists(Path.Combine(work, "bind")));
        }

        [Fact]
        public void CommandLineRules()
        {
            // The arguments mix case and both prefixes, and -comp appears twice with different
            // values.
            string[] args = { "-LOG", "/Comp:First", "-comp:second", "-track:t" };
            // First matching argument wins, switches match in any case, the value keeps its case
            Assert.Equal("First", CommandLineUtils.GetCommand(args, "", "-comp:", "/comp:"));
            Assert.Equal("t", CommandLineUtils.GetCommand(args, "", "/track:", "-track:"));
            Assert.Equal("none", CommandLineUtils.GetCommand(args, "none", "-apps:", "/apps:"));
            // IsCommand: a whole argument, any case; also as one comma-separated list
            Assert.True(CommandLineUtils.IsCommand(args, "-log", "/log"));
            // A comma-separated list matches if any of its entries is a whole argument.
            Assert.True(CommandLineUtils.IsCommand(args, "/x,-log"));
            Assert.False(CommandLineUtils.IsCommand(args, "-comp"));
        }
    }
}
