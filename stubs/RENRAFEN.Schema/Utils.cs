// Stand-in for the marketplace item-schema library (RENRAFEN.Schema): XML helpers of the reader and the writer.

using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RENRAFEN.Schema.Utils
{
    internal static class XmlUtils
    {
        /// <summary>The attribute's text, or null when it is absent.</summary>
        public static string Attr(XElement element, string name)
        {
            XAttribute a = element.Attribute(name);
            return a == null ? null : a.Value;
        }

        /// <summary>The direct children of the given name.</summary>
        public static IEnumerable<XElement> Children(XElement element, string name)
        {
            return element.Elements().Where(e => e.Name.LocalName == name);
        }

        public static XElement Child(XElement element, string name)
        {
            return Children(element, name).FirstOrDefault();
        }

        /// <summary>Adds the attribute when the value is set.</summary>
        public static void SetAttr(XElement element, string name, string value)
        {
            if (value != null) element.SetAttributeValue(name, value);
        }
    }
}
