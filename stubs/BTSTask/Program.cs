// Stand-in for BizTalk Server's BTSTask.exe, which cannot be had here. It knows the two commands
// BTSBackup starts: ExportApp writes a stand-in package file, ExportBindings a small binding file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace BTSTask
{
    static class Program
    {
        static int Main(string[] args)
        {
            // Options: /Name:value or -Name:value, names in any case
            Dictionary<string, string> options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 1; i < args.Length; i++)
            {
                int colon = args[i].IndexOf(':');
                if ((args[i].StartsWith("/") || args[i].StartsWith("-")) && colon > 1)
                    options[args[i].Substring(1, colon - 1)] = args[i].Substring(colon + 1);
            }

            string command = args.Length > 0 ? args[0] : "";
            string app, file;
            options.TryGetValue("ApplicationName", out app);
            bool isApp = command.Equals("ExportApp", StringComparison.OrdinalIgnoreCase);
            bool isBindings = command.Equals("ExportBindings", StringComparison.OrdinalIgnoreCase);
            options.TryGetValue(isApp ? "Package" : "Destination", out file);

            if (!(isApp || isBindings) || string.IsNullOrEmpty(app) || string.IsNullOrEmpty(file))
            {
                Console.WriteLine("Usage: BTSTask.exe ExportApp /ApplicationName:name /Package:file | ExportBindings /ApplicationName:name /Destination:file [/Server:server] [/Database:database]");
                return 1;
            }

            // BTSTask is a Windows tool: a \ in the file name separates folders
            file = file.Replace('\\', Path.DirectorySeparatorChar);
            string server, database;
            options.TryGetValue("Server", out server);
            options.TryGetValue("Database", out database);

            // Server and Database only land in the package text. The real BTSTask uses them to
            // reach the management database.
            if (isApp)
                File.WriteAllText(file, "BTSTask stand-in package\r\nApplication: " + app + "\r\nServer: " + server + "\r\nDatabase: " + database + "\r\n");
            else
                new XDocument(new XElement("BindingInfo", new XAttribute("ApplicationName", app))).Save(file);

            Console.WriteLine((isApp ? "Exported application " : "Exported bindings of ") + app + " to " + file);
            return 0;
        }
    }
}
