// Stand-in for BizTalk's ExplorerOM (Microsoft.BizTalk.ExplorerOM), which reads the management database.
// The applications are read from $BIZTALK_STUB_DIR/<DATABASE>.xml, DATABASE being the value in the
// connection string: each child element of the root is one application with attributes Name and IsSystem.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Xml.Linq;

namespace Microsoft.BizTalk.ExplorerOM
{
    public class BtsCatalogExplorer : IDisposable
    {
        public string ConnectionString { get; set; }

        public IEnumerable<Application> Applications
        {
            get
            {
                // Only the DATABASE key is used, and no database connection is opened.
                string database = (string)new DbConnectionStringBuilder { ConnectionString = ConnectionString }["DATABASE"];
                string file = Path.Combine(Environment.GetEnvironmentVariable("BIZTALK_STUB_DIR") ?? "", database + ".xml");
                foreach (XElement app in XDocument.Load(file).Root.Elements())
                    yield return new Application { Name = (string)app.Attribute("Name"), IsSystem = (bool)app.Attribute("IsSystem") };
            }
        }

        public void Dispose()
        {
        }
    }

    public class Application
    {
        public string Name { get; set; }
        public bool IsSystem { get; set; }
    }
}
