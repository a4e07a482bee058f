// Stand-in for the maker's library outside this program: the configuration file members this
// program calls.
using System;
using System.Xml.Linq;

namespace telmeren.IO
{
    public class ConfigFile
    {
        public XDocument xDoc;
        public string FileName;

        /// <summary>
        /// Sets the value of the child element with this name, adding the element where it is missing.
        /// </summary>
        public void UpdateElement(XElement parent, string name, string value)
        {
            XElement element = parent.Element(name);
            if (element == null)
            {
                element = new XElement(name);
                parent.Add(element);
            }
            element.Value = value;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class VersionAttribute : Attribute
    {
        public bool AutoUpdate { get; set; }
        public int Version { get; set; }
    }
}
