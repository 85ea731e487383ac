using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Diagnostics;

namespace ZalsaVel.BizTalk
{
    class Program
    {
        /// <summary>
        /// Resolved once, when the class initializes, against the working directory at startup, so
        /// the log lands wherever the tool was launched from.
        /// </summary>
        static string logFile = Path.Combine(Environment.CurrentDirectory, "BTSBackup.log");
        /// <summary>
        /// Drive-relative paths. The tasks prefix them with the configured drive letter, either as
        /// a local root or as an administrative share on a remote server.
        /// </summary>
        private static readonly string[] btsSTDInstallDirectories = {@"Program Files\Microsoft BizTalk Server 2010", @"Program Files (x86)\Microsoft BizTalk Server 2010",
                                                                    @"Program Files\Microsoft BizTalk Server 2009",@"Program Files (x86)\Microsoft BizTalk Server 2009",
                                                                     @"Program Files\Microsoft BizTalk Server 2006",@"Program Files (x86)\Microsoft BizTalk Server 2006"};
        /// <summary>
        /// Main fills this from the standard list plus an optional -btsdir entry. The order matters
        /// because GetBTSTaskPath returns the first match.
        /// </summary>
        static List<string> btsInstallDirectories = new List<string>();
        /// <summary>
        /// Set once from -log in Main, before any WriteLog call.
        /// </summary>
        static bool logToFile = false;

        static void Main(string[] args)
        {
            // Running with no arguments also shows help, because without an option there is no
            // task to run.
            if (args.Length == 0 || ZalsaVel.Utilities.CommandLineUtils.IsCommand(args, "-?", "/?", "-h", "/h"))
            {
                ShowHelp();
                return;
            }


            logToFile = ZalsaVel.Utilities.CommandLineUtils.IsCommand(args, "-log", "/log");
            // The registry lookups run before any option is handled. A machine without the BizTalk
            // administration key therefore stops here with an exception, even for tasks that never
            // use the database.
            string mgmtSrv = BizTalkUtils.GetCurrentBizTalkSqlServer();
            string mgmtDb = BizTalkUtils.GetCurrentBizTalkMgmtDb();

            // The standard directories go first. A -btsdir value is appended after them, and only
            // if it is not already listed, so no directory is scanned twice.
            btsInstallDirectories.AddRange(btsSTDInstallDirectories);
            string installDir = ZalsaVel.Utilities.CommandLineUtils.GetCommand(args, "", "-btsdir:", "/btsdir:");
            if (installDir.Length > 0 && !btsInstallDirectories.Contains(installDir))
                btsInstallDirectories.Add(installDir);

            // Every option follows the same pattern: an empty value skips the task, and macros are
            // expanded only once the value is known to be set.
            string backupBTSconfig = ZalsaVel.Utilities.CommandLineUtils.GetCommand(args, "", "-config:", "/config:");
            if (backupBTSconfig.Length > 0)
            {
                backupBTSconfig = FormatMacros(backupBTSconfig);

                WriteLog("Backing up BTSNTSvc.exe config and backup files");
                // Config files are pulled over the network from every server in the group. The try
                // sits inside the loop, so an unreachable server is logged and the remaining
                // servers still run.
                foreach (string server in BTSWMITools.GetGroupServerNames())
                {
                    try
                    {
                        WriteLog("  Backing up config files from " + server);
                        BackupBTSConfigFiles(server, backupBTSconfig);
                    }

                    catch (Exception ex)
                    {
                        WriteLog(ex.ToString());
                    }
                }
            }

            // Backup components
            string backupComponents = ZalsaVel.Utilities.CommandLineUtils.GetCommand(args, "", "-comp:", "/comp:");
            // Component backup reads only the local drive. This step has no try, unlike the config
            // step, so an exception here ends the run before the later tasks.
            if (backupComponents.Length > 0)
            {
                backupComponents = FormatMacros(backupComponents);

                WriteLog("Backing up messaging component files (local machine only)");
                // Both component kinds share one root folder, and each method creates its own
                // subfolder under it.
                BackupBTSMsgComponentFiles(backupComponents);

                WriteLog("Backing up pipeline component files (local machine only)");
                BackupBTSPipelineComponentFiles(backupComponents);
            }

            // Get Environment config
            string createEnvConfig = ZalsaVel.Utilities.CommandLineUtils.GetCommand(args, "", "-envconfig:", "/envconfig:");
            if (createEnvConfig.Length > 0)
            {
                createEnvConfig = FormatMacros(createEnvConfig);

                WriteLog("Creating environment config file");
                // Errors while querying WMI or writing the file are logged, and the run continues
                // with the export tasks.
                try
                {
                    CreateEnvConfigFile(createEnvConfig);
                }
                catch (Exception ex)
                {
                    WriteLog(ex.ToString());
                }
            }

            string exportApps = ZalsaVel.Utilities.CommandLineUtils.GetCommand(args, "", "-apps:", "/apps:");
            string exportBindings = ZalsaVel.Utilities.CommandLineUtils.GetCommand(args, "", "-bind:", "/bind:");

            // BTSTask.exe is looked up only when at least one export is requested. If the lookup
            // fails, both exports are skipped; GetBTSTaskPath has already logged the failure.
            if (exportApps.Length > 0 || exportBindings.Length > 0)
            {
                string btsTask = GetBTSTaskPath();
                if (btsTask.Length > 0)
                {
                    if (exportApps.Length > 0)
                    {
                        exportApps = FormatMacros(exportApps);

                        WriteLog("Exporting all application MSI files");
                        ExportApps(mgmtSrv, mgmtDb, exportApps, btsTask);
                    }

                    if (exportBindings.Length > 0)
                    {
                        exportBindings = FormatMacros(exportBindings);

                        WriteLog("Exporting all application binding files");
                        ExportBindings(mgmtSrv, mgmtDb, exportBindings, btsTask);
                    }
                }
            }

            // Backup tracking files
            string backupTracking = ZalsaVel.Utilities.CommandLineUtils.GetCommand(args, "", "-track:", "/track:");
            if (backupTracking.Length > 0)
            {
                backupTracking = FormatMacros(backupTracking);

                WriteLog("Backing up custom tracking files (local machine only)");
                BackupBTSTrackingFiles(backupTracking);
            }
            // A line of 30 dashes closes each run, separating runs that are appended to the same
            // log file.
            WriteLog("".PadLeft(30, '-'));
        }

        /// <summary>
        /// Copies the host service config files and the configuration backup XML files from one
        /// server's install directories into a single flat folder. Each copy's name is prefixed
        /// with the server name so that files from different servers do not overwrite each other.
        /// </summary>
        private static void BackupBTSConfigFiles(string server, string backupPath)
        {
            int filesCopied = 0;
            if (!Directory.Exists(backupPath))
            {
                WriteLog("    Creating directory " + backupPath);
                Directory.CreateDirectory(backupPath);
            }

            foreach (string directory in btsInstallDirectories)
            {
                // Builds an administrative share path. For server BTS01, drive letter c and
                // directory Program Files\BizTalk, this gives \\BTS01\c$\Program Files\BizTalk, so
                // the account running the tool needs access to that share.
                string installDir = @"\\" + server + @"\" + Properties.Settings.Default.BTSInstallDriveLetter + "$\\" + directory;

                if (Directory.Exists(installDir))
                {
                    // The count is reset for each directory that exists, so each logged total
                    // covers one directory.
                    filesCopied = 0;
                    WriteLog("    Directory " + installDir);

                    string[] files = Directory.GetFiles(installDir, "BTSNTSvc*.exe.config");
                    foreach (string curFile in files)
                    {
                        string filename = Path.GetFileName(curFile);
                        WriteLog("      " + filename);
                        // Overwrite is on, so a rerun into the same folder replaces earlier
                        // copies. For server BTS01, the file BTSNTSvc.exe.config is stored as
                        // BTS01BTSNTSvc.exe.config.
                        File.Copy(curFile, Path.Combine(backupPath, server + filename), true);
                        filesCopied++;
                    }

                    files = Directory.GetFiles(installDir, "BizTalk*ConfigurationBackup.xml");
                    foreach (string curFile in files)
                    {
                        string filename = Path.GetFileName(curFile);
                        WriteLog("      " + filename);
                        File.Copy(curFile, Path.Combine(backupPath, server + filename), true);
                        filesCopied++;
                    }

                    WriteLog("      " + filesCopied.ToString() + " file(s) copied");
                }
            }
        }

        /// <summary>
        /// Copies messaging components from each local install directory into a Messaging
        /// Components subfolder, leaving out files whose names start with Microsoft.BizTalk.
        /// </summary>
        private static void BackupBTSMsgComponentFiles(string componentBackupPath)
        {
            int filesCopied = 0;
            string destination = Path.Combine(componentBackupPath, "Messaging Components");

            if (!Directory.Exists(destination))
            {
                WriteLog("  Creating directory " + destination);
                Directory.CreateDirectory(destination);
            }

            foreach (string directory in btsInstallDirectories)
            {
                // Builds a local path: drive letter c and directory X give c:\X\Messaging
                // Components.
                string installDir = Path.Combine(Path.Combine(Properties.Settings.Default.BTSInstallDriveLetter + ":\\", directory), "Messaging Components");

                if (Directory.Exists(installDir))
                {
                    filesCopied = 0;
                    WriteLog("  Directory " + installDir);

                    string[] files = Directory.GetFiles(installDir);
                    foreach (string curFile in files)
                    {
                        string filename = Path.GetFileName(curFile);
                        // The prefix test is case-sensitive, and every other file is copied. Files
                        // with the same name from different install directories overwrite one
                        // another, and the directory that comes later in the list wins.
                        if (!filename.StartsWith("Microsoft.BizTalk"))
                        {
                            WriteLog("    " + filename);
                            File.Copy(curFile, Path.Combine(destination, filename), true);
                            filesCopied++;
                        }
                    }

                    WriteLog("    " + filesCopied.ToString() + " file(s) copied");
                }
            }
        }

        /// <summary>
        /// Follows the same procedure as the messaging component backup, applied to the Pipeline
        /// Components folder and subfolder.
        /// </summary>
        private static void BackupBTSPipelineComponentFiles(string componentBackupPath)
        {
            int filesCopied = 0;
            string destination = Path.Combine(componentBackupPath, "Pipeline Components");

            if (!Directory.Exists(destination))
            {
                WriteLog("  Creating directory " + destination);
                Directory.CreateDirectory(destination);
            }

            foreach (string directory in btsInstallDirectories)
            {
                string installDir = Path.Combine(Path.Combine(Properties.Settings.Default.BTSInstallDriveLetter + ":\\", directory), "Pipeline Components");

                if (Directory.Exists(installDir))
                {
                    filesCopied = 0;
                    WriteLog("  Directory " + installDir);

                    string[] files = Directory.GetFiles(installDir);
                    foreach (string curFile in files)
                    {
                        string filename = Path.GetFileName(curFile);
                        if (!filename.StartsWith("Microsoft.BizTalk"))
                        {
                            WriteLog("    " + filename);
                            File.Copy(curFile, Path.Combine(destination, filename), true);
                            filesCopied++;
                        }
                    }

                    WriteLog("    " + filesCopied.ToString() + " file(s) copied");
                }
            }
        }

        /// <summary>
        /// Writes BtsAdminConfiguration.xml with a root element that holds Hosts, HostInstances and
        /// Adapters sections. Each section is filled by a helper that runs its own WMI query at the
        /// moment that section is written.
        /// </summary>
        private static void CreateEnvConfigFile(string envconfigPath)
        {
            string outputFile = Path.Combine(envconfigPath, "BtsAdminConfiguration.xml");
            // CreateDirectory does nothing if the folder already exists, and File.Create replaces
            // any earlier file of the same name.
            Directory.CreateDirectory(envconfigPath);

            FileStream fs = File.Create(outputFile);
            using (XmlTextWriter writer = new XmlTextWriter(fs, System.Text.Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 5;
                writer.IndentChar = ' ';

                // Start and end calls must stay balanced: each section element is opened here,
                // filled by its helper, then closed before the next one opens.
                writer.WriteStartDocument();
                // Root
                writer.WriteStartElement("BtsAdminConfiguration");

                // Hosts
                writer.WriteStartElement("Hosts");
                WriteHostConfigEntries(writer);
                writer.WriteEndElement();

                // Host instances
                writer.WriteStartElement("HostInstances");
                WriteHostInstanceEntries(writer);
                writer.WriteEndElement();

                // Adapters
                writer.WriteStartElement("Adapters");
                WriteAdapterEntries(writer);
                writer.WriteEndElement();

                // \Root
                writer.WriteEndElement();

                writer.WriteEndDocument();
                writer.Flush();
            }
            fs.Close();

        }

        /// <summary>
        /// Writes one Host element per WMI host. Booleans are written as True or False, and the
        /// host type as its integer.
        /// </summary>
        private static void WriteHostConfigEntries(XmlTextWriter wrt)
        {
            // Write hosts
            foreach (BizTalkHost bts in BTSWMITools.GetBizTalkHosts())
            {
                wrt.WriteStartElement("Host");

                wrt.WriteAttributeString("hostname", bts.HostName);
                wrt.WriteAttributeString("ntgroupname", bts.NTGroupName);
                wrt.WriteAttributeString("isdefault", bts.IsDefault.ToString());
                wrt.WriteAttributeString("hosttracking", bts.HostTracking.ToString());
                wrt.WriteAttributeString("authtrusted", bts.AuthTrusted.ToString());
                wrt.WriteAttributeString("hosttype", bts.HostType.ToString());
                wrt.WriteAttributeString("ishost32bitonly", bts.Is32BitOnly.ToString());

                wrt.WriteEndElement();
            }
        }

        /// <summary>
        /// The username comes from the instance's logon account. The password is always written as
        /// an empty string and startinstance as true, whatever the current state; the actual state
        /// is recorded separately in isdisabled and servicestate.
        /// </summary>
        private static void WriteHostInstanceEntries(XmlTextWriter wrt)
        {
            // Write host instances
            foreach (BizTalkHostInstance bth in BTSWMITools.GetBizTalkHostInstances())
            {
                wrt.WriteStartElement("HostInstance");

                wrt.WriteAttributeString("servername", bth.ServerName);
                wrt.WriteAttributeString("hostname", bth.HostName);
                wrt.WriteAttributeString("username", bth.Logon);
                wrt.WriteAttributeString("password", "");
                wrt.WriteAttributeString("startinstance", "true");        // Always true
                wrt.WriteAttributeString("isdisabled", bth.IsDisabled.ToString());
                wrt.WriteAttributeString("servicestate", bth.ServiceState.ToString());

                wrt.WriteEndElement();
            }
        }

        /// <summary>
        /// Both handler lists are fetched once, before the loop, and then scanned in full for every
        /// adapter, so each matching handler is nested under its adapter by exact name. An adapter
        /// with no handlers still gets an empty Adapter element.
        /// </summary>
        private static void WriteAdapterEntries(XmlTextWriter wrt)
        {
            List<BizTalkAdapterHandler> receiveHandlers = BTSWMITools.GetBizTalkReceiveHandlers();
            List<BizTalkAdapterHandler> sendHandlers = BTSWMITools.GetBizTalkSendHandlers();

            // Write adapters with their handlers
            foreach (BizTalkAdapter bta in BTSWMITools.GetBizTalkAdapters())
            {
                wrt.WriteStartElement("Adapter");

                wrt.WriteAttributeString("name", bta.Name);
                wrt.WriteAttributeString("type", bta.Type);
                wrt.WriteAttributeString("comment", bta.Comment);

                // Fetch handlers
                foreach (BizTalkAdapterHandler handler in receiveHandlers)
                {
                    if (handler.Adapter == bta.Name)
                    {
                        wrt.WriteStartElement("ReceiveHandler");
                        wrt.WriteAttributeString("hostname", handler.HostName);
                        wrt.WriteEndElement();
                    }
                }

                // Fetch handlers
                foreach (BizTalkAdapterHandler handler in sendHandlers)
                {
                    if (handler.Adapter == bta.Name)
                    {
                        wrt.WriteStartElement("SendHandler");
                        wrt.WriteAttributeString("hostname", handler.HostName);
                        wrt.WriteEndElement();
                    }
                }

                wrt.WriteEndElement();
            }
        }

        /// <summary>
        /// Exports each non-system application as an MSI by running BTSTask.exe once per
        /// application. It waits for each process to finish before starting the next, so exports
        /// never run in parallel.
        /// </summary>
        private static void ExportApps(string mgmtSrv, string mgmtDb, string appsExportPath, string btsTaskEXE)
        {
            if (!Directory.Exists(appsExportPath))
            {
                WriteLog("  Creating directory " + appsExportPath);
                Directory.CreateDirectory(appsExportPath);
            }

            using (Microsoft.BizTalk.ExplorerOM.BtsCatalogExplorer explorer = new Microsoft.BizTalk.ExplorerOM.BtsCatalogExplorer())
            {
                // Connects as the current Windows account through integrated security, using the
                // server and database read from the registry.
                explorer.ConnectionString = "SERVER=" + mgmtSrv + ";DATABASE=" + mgmtDb + ";Integrated Security=SSPI";

                foreach (Microsoft.BizTalk.ExplorerOM.Application app in explorer.Applications)
                {
                    if (!app.IsSystem)
                    {
                        WriteLog("    Exporting MSI for " + app.Name);

                        // For application My App and path D:\out, this builds ExportApp
                        // /ApplicationName:"My App" /Package:"D:\out\My App.msi" followed by the
                        // server and database switches. Quotes inside the name are escaped first.
                        string args = "ExportApp /ApplicationName:\"" + EscapeArgument(app.Name) + "\" /Package:\"" + EscapeArgument(appsExportPath + "\\" + app.Name) + ".msi\" /Server:" + mgmtSrv + " /Database:" + mgmtDb;
                        System.Diagnostics.Process p = Process.Start(new ProcessStartInfo(btsTaskEXE, args));
                        p.WaitForExit();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same loop as ExportApps, but each BTSTask.exe call writes the application's
        /// bindings to Name.BindingInfo.xml in the target folder.
        /// </summary>
        private static void ExportBindings(string mgmtSrv, string mgmtDb, string bindingsExportPath, string btsTaskEXE)
        {
            if (!Directory.Exists(bindingsExportPath))
            {
                WriteLog("  Creating directory " + bindingsExportPath);
                Directory.CreateDirectory(bindingsExportPath);
            }

            using (Microsoft.BizTalk.ExplorerOM.BtsCatalogExplorer explorer = new Microsoft.BizTalk.ExplorerOM.BtsCatalogExplorer())
            {
                explorer.ConnectionString = "SERVER=" + mgmtSrv + ";DATABASE=" + mgmtDb + ";Integrated Security=SSPI";

                foreach (Microsoft.BizTalk.ExplorerOM.Application app in explorer.Applications)
                {
                    if (!app.IsSystem)
                    {
                        WriteLog("    Exporting bindings for " + app.Name);

                        string args = "ExportBindings -ApplicationName:\"" + EscapeArgument(app.Name) + "\" -Destination:\"" + EscapeArgument(bindingsExportPath + "\\" + app.Name) + ".BindingInfo.xml\" /Server:" + mgmtSrv + " /Database:" + mgmtDb;
                        System.Diagnostics.Process p = Process.Start(new ProcessStartInfo(btsTaskEXE, args));
                        p.WaitForExit();
                    }
                }
            }
        }

        /// <summary>
        /// Prefixes each double quote with a backslash so that a quote inside a name does not end
        /// the quoted argument; a"b becomes a\"b. Null is returned unchanged.
        /// </summary>
        private static string EscapeArgument(string value)
        {
            if (value == null)
                return value;
            return value.Replace("\"", "\\\"");
        }

        /// <summary>
        /// Copies the files in each local install directory's Tracking folder whose names end with
        /// one of the configured suffixes.
        /// </summary>
        private static void BackupBTSTrackingFiles(string trackingBackupPath)
        {
            int filesCopied = 0;
            if (!Directory.Exists(trackingBackupPath))
            {
                WriteLog("  Creating directory " + trackingBackupPath);
                Directory.CreateDirectory(trackingBackupPath);
            }

            foreach (string directory in btsInstallDirectories)
            {
                string installDir = Path.Combine(Path.Combine(Properties.Settings.Default.BTSInstallDriveLetter + ":\\", directory), "Tracking");

                if (Directory.Exists(installDir))
                {
                    filesCopied = 0;
                    WriteLog("  Directory " + installDir);

                    string[] files = Directory.GetFiles(installDir);
                    foreach (string curFile in files)
                    {
                        string filename = Path.GetFileName(curFile);
                        // Check to see if file should be copied
                        bool copyFile = false;
                        // The suffixes come from the TrackingFilesToBackup setting and match
                        // regardless of case, so Report.XML matches an entry of .xml. The first
                        // match is enough.
                        foreach (string ext in Properties.Settings.Default.TrackingFilesToBackup)
                        {
                            if (filename.EndsWith(ext, StringComparison.InvariantCultureIgnoreCase))
                            {
                                copyFile = true;
                                break;
                            }
                        }

                        if (copyFile)
                        {
                            WriteLog("    " + filename);
                            // All directories copy into one flat folder with overwrite on, so a
                            // same-named file from a later directory replaces an earlier one.
                            File.Copy(curFile, Path.Combine(trackingBackupPath, filename), true);
                            filesCopied++;
                        }
                    }

                    WriteLog("    " + filesCopied.ToString() + " file(s) copied");
                }
            }
        }

        /// <summary>
        /// Returns the first BTSTask.exe found in list order, so the standard directories are tried
        /// before a -btsdir entry. An empty string means none was found.
        /// </summary>
        private static string GetBTSTaskPath()
        {
            foreach (string directory in btsInstallDirectories)
            {
                string btsTaskPath = Path.Combine(Path.Combine(Properties.Settings.Default.BTSInstallDriveLetter + ":\\", directory), "BTSTask.exe");

                if (File.Exists(btsTaskPath))
                {
                    return btsTaskPath;
                }
            }

            WriteLog("Could not locate BTSTask.exe!");
            return "";
        }

        /// <summary>
        /// Replaces each supported date macro with the current local date in that format; for
        /// example, {yyyyMMdd} becomes an eight-digit date. The Contains check skips the work for
        /// plain paths, and unknown braces are left as typed.
        /// </summary>
        private static string FormatMacros(string path)
        {
            if (path.Contains("{"))
                return path.Replace("{yyyy-MM-dd}", DateTime.Now.ToString("yyyy-MM-dd")).
                    Replace("{dd-MM-yyyy}", DateTime.Now.ToString("dd-MM-yyyy")).
                    Replace("{MM-dd-yyyy}", DateTime.Now.ToString("MM-dd-yyyy")).
                    Replace("{yyyyMMdd}", DateTime.Now.ToString("yyyyMMdd")).
                    Replace("{ddMMyyyy}", DateTime.Now.ToString("ddMMyyyy")).
                    Replace("{MMddyyyy}", DateTime.Now.ToString("MMddyyyy"));
            else
                return path;
        }

        /// <summary>
        /// Every message goes to the console. With -log it is also appended to the log file with a
        /// timestamp prefix, and the file is created on the first write.
        /// </summary>
        private static void WriteLog(string message)
        {
            if (logToFile)
                File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ":" + message + "\r\n");

            Console.WriteLine(message);
        }

        /// <summary>
        /// Prints usage text. The option names listed here must match the ones Main reads.
        /// </summary>
        private static void ShowHelp()
        {
            Console.WriteLine("Usage: BTSBackup.exe [-config:path] [-comp:path] [-envconfig:path] [-apps:path] [-bind:path] [-track:path] [-log] [-btsdir:installdir]");
            Console.WriteLine("  Where");
            Console.WriteLine("    config    - Back up BTSNTSvc.exe.config files to path");
            Console.WriteLine("    comp      - Back up components (pipeline and messaging)");
            Console.WriteLine("    envconfig - Generate BtsAdminConfiguration.xml file to path");
            Console.WriteLine("    apps      - Export all application MSI's to path");
            Console.WriteLine("    bind      - Export all application binding files to path");
            Console.WriteLine("    track     - Back up custom tracking(BAM) related files to path");
            Console.WriteLine("    log       - Write outout to log file (BTSBackup.log)");
            Console.WriteLine("    btsdir    - Installation directory of BizTalk");

            Console.WriteLine("  Path details");
            Console.WriteLine("    path      - May contain macros like {yyyy-MM-dd}");
            Console.WriteLine("    Allowed macros");
            Console.WriteLine("      yyyy-MM-dd");
            Console.WriteLine("      dd-MM-yyyy");
            Console.WriteLine("      MM-dd-yyyy");
            Console.WriteLine("      yyyyMMdd");
            Console.WriteLine("      ddMMyyyy");
            Console.WriteLine("      MMddyyyy");


            Console.WriteLine(" Sample usage: BTSBackup.exe \"-config:c:\\backups\\{yyyy-MM-dd}\\config\" -log");
        }
    }
}
