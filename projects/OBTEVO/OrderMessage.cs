/*
 * Maps an XML orderMessage element to an object through XmlSerializer, with mailNo and bigPen
 * child elements held as strings in private backing fields.
 */
using System.Xml.Serialization;

namespace OBTEVO
{
    /// <summary>
    /// XmlSerializer rejects a document whose root element is not exactly orderMessage; names are
    /// case-sensitive.
    /// </summary>
    [XmlRoot(ElementName = "orderMessage")]
    public class OrderMessage
    {
        private string _mailNo;
        /// <summary>
        /// 运单号
        /// </summary>
        [XmlElement(ElementName = "mailNo")]
        public string mailNo
        {
            get { return _mailNo; }
            set { _mailNo = value; }
        }
        private string _bigPen;
        /// <summary>
        /// 大头笔
        /// </summary>
        [XmlElement(ElementName = "bigPen")]
        public string bigPen
        {
            get { return _bigPen; }
            set { _bigPen = value; }
        }
    }
}
