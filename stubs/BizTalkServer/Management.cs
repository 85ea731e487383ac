// Stand-in for the BizTalk WMI provider (System.Management, namespace root\MicrosoftBizTalkServer),
// which cannot be had here. The instances of a class are read from $BIZTALK_STUB_DIR/<className>.xml:
// each child element of the root is one instance, its attributes its properties.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace System.Management
{
    public class ObjectGetOptions
    {
    }

    public class ManagementClass
    {
        private readonly string className;

        public ManagementClass(string scope, string className, ObjectGetOptions options)
        {
            this.className = className;
        }

        public IEnumerable<ManagementObject> GetInstances()
        {
            string file = Path.Combine(Environment.GetEnvironmentVariable("BIZTALK_STUB_DIR") ?? "", className + ".xml");
            foreach (XElement instance in XDocument.Load(file).Root.Elements())
                yield return new ManagementObject(instance);
        }
    }

    public class ManagementObject
    {
        private readonly XElement instance;

        internal ManagementObject(XElement instance)
        {
            this.instance = instance;
        }

        public object this[string propertyName]
        {
            get
            {
                XAttribute property = instance.Attribute(propertyName);
                // Every property comes back as a string or null, while WMI gives typed values.
                return property == null ? null : property.Value;
            }
        }
    }
}
