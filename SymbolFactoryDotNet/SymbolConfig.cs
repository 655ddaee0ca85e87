namespace SymbolFactoryDotNet {
    using System;
    using System.Collections;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// The settings of SymbolFactoryDotNet.Config: an XML file whose &lt;add key="..." value="..."/&gt;
    /// elements give the items (AllowPropertyPageRuntime, CatPath, Line1, ...).
    /// </summary>
    internal class SymbolConfig {
        private Hashtable items = new Hashtable();

        public SymbolConfig() {
        }

        /// <summary>
        /// A missing file gives an empty config, in which every item is absent.
        /// </summary>
        public static SymbolConfig ReadConfig(string path) {
            SymbolConfig config = new SymbolConfig();
            if(!File.Exists(path)) return config;
            XmlDocument doc = new XmlDocument();
            using(Stream stream = File.OpenRead(path))
                doc.Load(stream);
            foreach(XmlElement element in doc.GetElementsByTagName("add")) {
                if(element.HasAttribute("key"))
                    config.items[element.GetAttribute("key")] = element.GetAttribute("value");
            }
            return config;
        }

        /// <summary>
        /// The item's value, or null when the config does not hold it.
        /// </summary>
        public string GetItemValue(string key) {
            return (string)items[key];
        }
    }
}
