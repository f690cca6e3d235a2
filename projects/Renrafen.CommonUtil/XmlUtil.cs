using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 按点分路径（如 root.updateTime，从文档根元素起）取 XML 节点
    /// </summary>
    public partial class XmlGetter
    {
        private readonly XmlDocument _doc;

        public XmlGetter(XmlDocument doc)
        {
            _doc = doc;
        }

        /// <summary>
        /// 路径所指的节点，没有时返回 null
        /// </summary>
        public XmlNode GetSelectedNode(string path)
        {
            if (_doc == null || string.IsNullOrEmpty(path))
            {
                return null;
            }
            return _doc.SelectSingleNode("/" + path.Replace('.', '/'));
        }

        /// <summary>
        /// 路径所指节点的子元素，没有该节点时返回 null
        /// </summary>
        public XmlNode[] GetSelectedNodeChildren(string path)
        {
            XmlNode node = GetSelectedNode(path);
            if (node == null)
            {
                return null;
            }
            List<XmlNode> children = new List<XmlNode>();
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element)
                {
                    children.Add(child);
                }
            }
            return children.ToArray();
        }
    }

    /// <summary>
    /// 简单 XML 配置文件（如 updateConfig.xml：根元素下 &lt;curVer&gt;、&lt;lastVer&gt; 等），路径从根元素下算起
    /// </summary>
    public partial class XmlConfigUtil
    {
        private readonly string _file;
        private readonly XmlDocument _doc = new XmlDocument();

        public XmlConfigUtil(string file)
        {
            _file = file;
            // 文件不存在时抛出异常，调用方据此取默认值（如 ToolServer.MainCode）
            _doc.Load(file);
        }

        /// <summary>
        /// 根元素下路径（点分）所指的节点，没有时返回 null
        /// </summary>
        public XmlNode GetSeletedNode(string path)
        {
            if (_doc.DocumentElement == null || string.IsNullOrEmpty(path))
            {
                return null;
            }
            return _doc.DocumentElement.SelectSingleNode(path.Replace('.', '/'));
        }

        /// <summary>
        /// 读取配置值，没有时返回空串
        /// </summary>
        public string GetXmlConfig(string key)
        {
            XmlNode node = GetSeletedNode(key);
            return node == null ? string.Empty : node.InnerText;
        }

        /// <summary>
        /// 保存配置值（没有该元素时在根元素下新建）并写回文件
        /// </summary>
        public void SaveXmlConfig(string key, string value)
        {
            XmlNode node = GetSeletedNode(key);
            if (node == null)
            {
                node = _doc.DocumentElement.AppendChild(_doc.CreateElement(key));
            }
            node.InnerText = value ?? string.Empty;
            _doc.Save(_file);
        }
    }

    /// <summary>
    /// 字符串工具
    /// </summary>
    public static partial class StringUtil
    {
    }
}
