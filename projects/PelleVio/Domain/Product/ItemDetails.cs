/*
 * Holds one item detail for XML serialization: an integer type plus url and text strings, each
 * mapped to a lowercase element of the same name.
 */
using System;
using System.Xml.Serialization;

namespace PelleVio.Domain.Product
{
    [Serializable]
    public class ItemDetails
    {
        private int type;
        private string url;
        private string text;

        [XmlElement("type")]
        public int Type { get { return type; } set { type = value; } }

        [XmlElement("url")]
        public string Url { get { return url; } set { url = value; } }

        [XmlElement("text")]
        public string Text { get { return text; } set { text = value; } }
    }
}
