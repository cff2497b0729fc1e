/*
 * Keeps program settings as named nodes holding named items, loaded from DrawerConfig.xml in the
 * application directory when the object is constructed. Values are loaded as strings and converted
 * only when read, by FindConfigValue using the invariant culture. SetConfigValue and AddNode
 * change only the in-memory list until Save rewrites the whole file. Instance is one shared
 * object, and DrawerGlobalConfig reads through it on every property access, so values set on
 * Instance take effect there without saving.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace GeoSigma.SigmaDrawerUtil
{
    /// <summary>
    /// 程序设置：应用程序目录下的 DrawerConfig.xml，按节点和条目存放
    /// </summary>
    public class DrawerConfig
    {
        private const string FileName = "DrawerConfig.xml";
        private static DrawerConfig instance;
        private readonly List<ConfigNode> nodes = new List<ConfigNode>();

        /// <summary>
        /// 应用程序目录
        /// </summary>
        public static string StartupPath => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Instance is created on first access; constructing DrawerConfig directly gives a separate
        /// copy that does not share changes with Instance.
        /// </summary>
        public static DrawerConfig Instance => instance ??= new DrawerConfig();

        /// <summary>
        /// 读取设置文件，文件不存在时没有任何节点
        /// </summary>
        public DrawerConfig()
        {
            string path = Path.Combine(StartupPath, FileName);
            if (!File.Exists(path))
            {
                return;
            }

            // Only direct children of the root named Node are read; a missing Browsable attribute
            // counts as true, and a malformed file makes Load throw out of the constructor.
            foreach (XElement element in XDocument.Load(path).Root.Elements("Node"))
            {
                var node = new ConfigNode((string)element.Attribute("Name"), (string)element.Attribute("Caption"),
                    (bool?)element.Attribute("Browsable") ?? true);
                foreach (XElement item in element.Elements("Item"))
                {
                    // Every loaded value is kept as text, with its Type recorded as string,
                    // whatever it will later be read as.
                    node.AddItem(new CustomProperty((string)item.Attribute("Name"), (string)item.Attribute("Category"),
                        (string)item.Attribute("Caption"), (string)item.Attribute("Value"), typeof(string)));
                }

                nodes.Add(node);
            }
        }

        public T FindConfigValue<T>(string nodeName, string itemName, T defaultValue)
        {
            // If several nodes or items share a name, the first one wins; a missing node, a
            // missing item or a null value all fall back to defaultValue.
            CustomProperty item = FindNode(nodeName)?.Items.FirstOrDefault(p => p.Name == itemName);
            if (item?.Value == null)
            {
                return defaultValue;
            }

            // Conversion happens at read time: the stored text "100" reads as 100.0 for double,
            // while text such as "abc" or "100.5" read as int throws FormatException instead of
            // returning the default.
            return (T)Convert.ChangeType(item.Value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 节点不存在时返回 false；条目不存在时在节点下添加
        /// </summary>
        public bool SetConfigValue(string nodeName, string itemName, object value)
        {
            ConfigNode node = FindNode(nodeName);
            if (node == null)
            {
                return false;
            }

            CustomProperty item = node.Items.FirstOrDefault(p => p.Name == itemName);
            if (item == null)
            {
                // A new item takes itemName as its caption, has no category, and records the
                // value's runtime type, or string when the value is null.
                node.AddItem(new CustomProperty(itemName, null, itemName, value, value?.GetType() ?? typeof(string)));
            }
            else
            {
                // The object is stored as given, not as text, so an int 75 set here later reads as
                // 75.0 when double is requested.
                item.Value = value;
            }

            return true;
        }

        /// <summary>
        /// No duplicate check is made, and FindNode keeps returning the earlier node with the same
        /// name.
        /// </summary>
        public void AddNode(ConfigNode node)
        {
            nodes.Add(node);
        }

        public void Save()
        {
            // A null Category drops that attribute, a null Caption is written as empty, and a null
            // Value is written as an empty string, so after reloading it reads back as empty text
            // rather than as missing; a node whose Name is null makes the XAttribute constructor
            // throw.
            var root = new XElement("DrawerConfig",
                nodes.Select(node => new XElement("Node",
                    new XAttribute("Name", node.Name),
                    new XAttribute("Caption", node.Caption ?? string.Empty),
                    new XAttribute("Browsable", node.Browsable),
                    node.Items.Select(item => new XElement("Item",
                        new XAttribute("Name", item.Name),
                        item.Category == null ? null : new XAttribute("Category", item.Category),
                        new XAttribute("Caption", item.Caption ?? string.Empty),
                        new XAttribute("Value", Convert.ToString(item.Value, CultureInfo.InvariantCulture)))))));
            // The file is overwritten as a whole, with nodes and items kept in list order.
            new XDocument(root).Save(Path.Combine(StartupPath, FileName));
        }

        private ConfigNode FindNode(string nodeName)
        {
            return nodes.FirstOrDefault(n => n.Name == nodeName);
        }
    }

    /// <summary>
    /// 设置节点
    /// </summary>
    public class ConfigNode
    {
        public ConfigNode(string name, string caption, bool browsable)
        {
            Name = name;
            Caption = caption;
            Browsable = browsable;
        }

        public string Name { get; }
        public string Caption { get; }
        public bool Browsable { get; }
        /// <summary>
        /// Items is exposed as a mutable list, so callers can change it without going through
        /// AddItem.
        /// </summary>
        public List<CustomProperty> Items { get; } = new List<CustomProperty>();

        public void AddItem(CustomProperty item)
        {
            Items.Add(item);
        }
    }

    /// <summary>
    /// 设置条目
    /// </summary>
    public class CustomProperty
    {
        public CustomProperty(string name, string category, string caption, object value, Type type)
        {
            Name = name;
            Category = category;
            Caption = caption;
            Value = value;
            Type = type;
        }

        public string Name { get; }
        public string Category { get; }
        public string Caption { get; }
        public object Value { get; set; }
        /// <summary>
        /// DrawerConfig records Type but never uses it; conversion relies only on the type
        /// requested from FindConfigValue.
        /// </summary>
        public Type Type { get; }
    }

    /// <summary>
    /// 绘图全局设置，值取自 DrawerConfig
    /// </summary>
    public class DrawerGlobalConfig
    {
        public static DrawerGlobalConfig Instance { get; } = new DrawerGlobalConfig();

        /// <summary>
        /// The nested config objects hold no state: each of their properties queries
        /// DrawerConfig.Instance on every access and returns 0 for the fill length or 100 for the
        /// area factor when the setting is missing.
        /// </summary>
        public FillConfig FillNode { get; } = new FillConfig();
        public RangSelectConfig RangSelectNode { get; } = new RangSelectConfig();

        /// <summary>
        /// 填充
        /// </summary>
        public class FillConfig
        {
            /// <summary>
            /// 交点延伸长度
            /// </summary>
            public int IntersectionExtendLength => DrawerConfig.Instance.FindConfigValue("Fill", "IntersectionExtendLength", 0);
        }

        /// <summary>
        /// 范围选择
        /// </summary>
        public class RangSelectConfig
        {
            /// <summary>
            /// 面积比例，100 为整体在范围内
            /// </summary>
            public int AreaFactor => DrawerConfig.Instance.FindConfigValue("RangSelect", "AreaFactor", 100);
        }
    }
}
