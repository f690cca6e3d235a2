/*
 * Builds XML order and cancellation messages for a courier web service, signs each one and posts
 * it as a form, then returns the raw reply text. MailNoGet and OverseaGet turn a RequestOrder,
 * with its Sender, Receiver and first Item, into a RequestOrder XML document, while MailNoCancel
 * builds an UpdateInfo document from plain strings. All three compute data_digest as the Base64 of
 * the MD5 of the XML with the partner id appended, URL-encode the fields and post them over HTTP.
 * Callers can pass the returned text to Xml2Object with a Response-rooted class (ResponseOrder,
 * ResponseOrderMessage or CancelResponse) to read success, reason or the assigned mail number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Web;
using System.Xml.Serialization;

namespace OBTEVO
{
    /// <summary>
    /// Apart from GetMD5Hash, the methods are static and share no state, so each call builds its
    /// own request from its arguments alone.
    /// </summary>
    public class InterfaceAPI
    {
        /// <summary>
        /// Sends a standard order (orderType 1) and returns the service's reply unparsed. Sender,
        /// Receiver and ItemList must be set. A null one throws NullReferenceException, and an
        /// empty list throws ArgumentOutOfRangeException at ItemList[0]. Items after the first are
        /// not sent. An HTTP error status surfaces as a WebException from GetResponse rather than
        /// as a returned string.
        /// </summary>
        public static string MailNoGet(RequestOrder order)
        {
            string url = "http://service.yto56.net.cn/CommonOrderModeBPlusServlet.action";
            // partnerID is not placed in the XML or the form. It is only appended to the XML
            // before hashing, so the service can check data_digest only if both sides use the same
            // value.
            string partnerID = order.ParternId;
            // Both txlogisticID and customerId take ClientId. txlogisticID is what goes into the
            // clientId form field, while the txLogisticID element gets order.TxLogisticID.
            string txlogisticID = order.ClientId;
            string customerId = order.ClientId;

            // Each value goes through SecurityElement.Escape so that characters such as < and &
            // become entities. For example, an address "A&B" is written as A&amp;B. Escape returns
            // null for null input, and concatenating null gives an empty element. Fixed zeros and
            // empty elements fill the fields not taken from the order, and the single item is
            // wrapped in items/item.
            string parameter = "<RequestOrder>" +
                               "    <clientID>" + SecurityElement.Escape(order.ClientId) + "</clientID>" +
                               "    <logisticProviderID>YTO</logisticProviderID>" +
                               "    <customerId>" + SecurityElement.Escape(customerId) + "</customerId>" +
                               "    <txLogisticID>" + SecurityElement.Escape(order.TxLogisticID) + "</txLogisticID>" +
                               "    <tradeNo></tradeNo>" +
                               "    <totalServiceFee>0</totalServiceFee>" +
                               "    <codSplitFee>0</codSplitFee>" +
                               "    <orderType>1</orderType>" +
                               "    <serviceType>0</serviceType>" +
                               "    <flag>1</flag>" +
                               "    <sendStartTime></sendStartTime>" +
                               "    <sendEndTime></sendEndTime>" +
                               "    <goodsValue>0</goodsValue>" +
                               "    <itemsValue>0</itemsValue>" +
                               "    <insuranceValue></insuranceValue>" +
                               "    <special>0</special>" +
                               "    <remark></remark>" +
                               "    <deliverNo>0</deliverNo>" +
                               "    <type>0</type>" +
                               "    <totalValue>0</totalValue>" +
                               "    <itemsWeight>0</itemsWeight>" +
                               "    <packageOrNot>0</packageOrNot>" +
                               "    <orderSource>0</orderSource>" +
                               "    <sender>" +
                               "        <name>" + SecurityElement.Escape(order.Sender.Name) + "</name>" +
                               "        <postCode></postCode>" +
                               "        <phone>" + SecurityElement.Escape(order.Sender.Phone) + "</phone>" +
                               "        <mobile>" + SecurityElement.Escape(order.Sender.Mobile) + "</mobile>" +
                               "        <prov>" + SecurityElement.Escape(order.Sender.Prov) + "</prov>" +
                               "        <city>" + SecurityElement.Escape(order.Sender.City) + "</city>" +
                               "        <address>" + SecurityElement.Escape(order.Sender.Address) + "</address>" +
                               "    </sender>" +
                               "    <receiver>" +
                               "        <name>" + SecurityElement.Escape(order.Receiver.Name) + "</name>" +
                               "        <postCode></postCode>" +
                               "        <phone>" + SecurityElement.Escape(order.Receiver.Phone) + "</phone>" +
                               "        <mobile>" + SecurityElement.Escape(order.Receiver.Mobile) + "</mobile>" +
                               "        <prov>" + SecurityElement.Escape(order.Receiver.Prov) + "</prov>" +
                               "        <city>" + SecurityElement.Escape(order.Receiver.City) + "</city>" +
                               "        <address>" + SecurityElement.Escape(order.Receiver.Address) + "</address>" +
                               "    </receiver>" +
                               "    <items>" +
                               "        <item>" +
                               "            <itemName>" + SecurityElement.Escape(order.ItemList[0].ItemName) + "</itemName>" +
                               "            <number>" + SecurityElement.Escape(order.ItemList[0].Number) + "</number>" +
                               "            <itemValue>" + SecurityElement.Escape(order.ItemList[0].ItemValue) + "</itemValue>" +
                               "        </item>" +
                               "    </items>" +
                               "</RequestOrder>";
            #region Send

            // The digest covers the exact XML string that is sent. Any later change to that text,
            // even whitespace, would make the service's hash differ.
            var md5 = System.Security.Cryptography.MD5.Create();
            // data_digest is Base64(MD5(UTF-8 bytes of XML followed by partnerID)). MD5 gives 16
            // bytes, so the Base64 text is 24 characters ending in "==", which UrlEncode turns
            // into %3d%3d along with any + or / inside it. The XML itself is URL-encoded too,
            // because it travels as a form value.
            string sign = "logistics_interface=" + HttpUtility.UrlEncode(parameter, Encoding.UTF8) + "&data_digest=" + HttpUtility.UrlEncode(Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(parameter + partnerID))), Encoding.UTF8) + "&clientId=" + HttpUtility.UrlEncode(txlogisticID, Encoding.UTF8);
            Encoding encoding = Encoding.UTF8;
            byte[] _postData = encoding.GetBytes(sign);
            // The endpoint literal is passed with the key "yto" to SdkSupport.MarketUrl.Of, and
            // its result is the address the request is created for.
            var request = (HttpWebRequest)WebRequest.Create(SdkSupport.MarketUrl.Of("yto", url));
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            // ContentLength is the byte count of the UTF-8 body, not the character count. The two
            // differ as soon as names or addresses hold non-ASCII text such as Chinese characters.
            request.ContentLength = _postData.Length;
            // The body has to be written to the request stream before GetResponse is asked for,
            // since that call completes the request.
            Stream _stream = request.GetRequestStream();
            _stream.Write(_postData, 0, _postData.Length);
            HttpWebResponse webResponse = (HttpWebResponse)request.GetResponse();
            _stream.Close();
            HttpWebResponse resp = (HttpWebResponse)request.GetResponse();
            // The reply body is decoded as UTF-8 regardless of any charset the response declares.
            StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8);
            string content = sr.ReadToEnd();
            #endregion
            // Nothing is parsed here. The caller chooses which Response class to deserialize the
            // text into.
            return content;
        }

        /// <summary>
        /// Follows the same flow as MailNoGet but posts to another endpoint and writes orderType 5.
        /// It places itemName, number and itemValue directly under RequestOrder instead of inside
        /// items/item, and adds a type=offline form field. The same preconditions apply to Sender,
        /// Receiver and a non-empty ItemList.
        /// </summary>
        public static string OverseaGet(RequestOrder order)
        {
            string url = "http://service.yto56.net.cn/overseaOrderServlet.action";
            string partnerID = order.ParternId;
            string txlogisticID = order.ClientId;
            string customerId = order.ClientId;

            // The digest is taken over this exact layout, so the flat item elements are part of
            // what the service hashes.
            string parameter = "<RequestOrder>" +
                               "    <clientID>" + SecurityElement.Escape(order.ClientId) + "</clientID>" +
                               "    <logisticProviderID>YTO</logisticProviderID>" +
                               "    <customerId>" + SecurityElement.Escape(customerId) + "</customerId>" +
                               "    <txLogisticID>" + SecurityElement.Escape(order.TxLogisticID) + "</txLogisticID>" +
                               "    <tradeNo></tradeNo>" +
                               "    <totalServiceFee>0</totalServiceFee>" +
                               "    <codSplitFee>0</codSplitFee>" +
                               "    <orderType>5</orderType>" +
                               "    <serviceType>0</serviceType>" +
                               "    <flag>1</flag>" +
                               "    <sendStartTime></sendStartTime>" +
                               "    <sendEndTime></sendEndTime>" +
                               "    <goodsValue>0</goodsValue>" +
                               "    <itemsValue>0</itemsValue>" +
                               "    <insuranceValue></insuranceValue>" +
                               "    <special>0</special>" +
                               "    <remark></remark>" +
                               "    <deliverNo>0</deliverNo>" +
                               "    <type>0</type>" +
                               "    <totalValue>0</totalValue>" +
                               "    <itemsWeight>0</itemsWeight>" +
                               "    <packageOrNot>0</packageOrNot>" +
                               "    <orderSource>0</orderSource>" +
                               "    <sender>" +
                               "        <name>" + SecurityElement.Escape(order.Sender.Name) + "</name>" +
                               "        <postCode></postCode>" +
                               "        <phone>" + SecurityElement.Escape(order.Sender.Phone) + "</phone>" +
                               "        <mobile>" + SecurityElement.Escape(order.Sender.Mobile) + "</mobile>" +
                               "        <prov>" + SecurityElement.Escape(order.Sender.Prov) + "</prov>" +
                               "        <city>" + SecurityElement.Escape(order.Sender.City) + "</city>" +
                               "        <address>" + SecurityElement.Escape(order.Sender.Address) + "</address>" +
                               "    </sender>" +
                               "    <receiver>" +
                               "        <name>" + SecurityElement.Escape(order.Receiver.Name) + "</name>" +
                               "        <postCode></postCode>" +
                               "        <phone>" + SecurityElement.Escape(order.Receiver.Phone) + "</phone>" +
                               "        <mobile>" + SecurityElement.Escape(order.Receiver.Mobile) + "</mobile>" +
                               "        <prov>" + SecurityElement.Escape(order.Receiver.Prov) + "</prov>" +
                               "        <city>" + SecurityElement.Escape(order.Receiver.City) + "</city>" +
                               "        <address>" + SecurityElement.Escape(order.Receiver.Address) + "</address>" +
                               "    </receiver>" +
                               "    <itemName>" + SecurityElement.Escape(order.ItemList[0].ItemName) + "</itemName>" +
                               "    <number>" + SecurityElement.Escape(order.ItemList[0].Number) + "</number>" +
                               "    <itemValue>" + SecurityElement.Escape(order.ItemList[0].ItemValue) + "</itemValue>" +
                               "</RequestOrder>";
            #region Send

            var md5 = System.Security.Cryptography.MD5.Create();
            // type=offline is appended outside the hashed XML, so changing or removing it leaves
            // data_digest unchanged.
            string sign = "logistics_interface=" + HttpUtility.UrlEncode(parameter, Encoding.UTF8) + "&data_digest=" + HttpUtility.UrlEncode(Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(parameter + partnerID))), Encoding.UTF8) + "&clientId=" + HttpUtility.UrlEncode(txlogisticID, Encoding.UTF8) + "&type=offline";
            Encoding encoding = Encoding.UTF8;
            byte[] _postData = encoding.GetBytes(sign);
            var request = (HttpWebRequest)WebRequest.Create(SdkSupport.MarketUrl.Of("yto", url));
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            request.ContentLength = _postData.Length;
            Stream _stream = request.GetRequestStream();
            _stream.Write(_postData, 0, _postData.Length);
            HttpWebResponse webResponse = (HttpWebResponse)request.GetResponse();
            _stream.Close();
            HttpWebResponse resp = (HttpWebResponse)request.GetResponse();
            StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8);
            string content = sr.ReadToEnd();
            #endregion
            return content;
        }

        /// <summary>
        /// Asks the service to withdraw an order identified by mailNo and ordercodes, sending an
        /// UpdateInfo with infoType INSTRUCTION and infoContent WITHDRAW. It takes separate strings
        /// rather than an UpdateInfo object. clientId fills both the clientID element and the
        /// clientId form field, and parternId is only the digest key. The reply matches the shape
        /// of CancelResponse.
        /// </summary>
        public static string MailNoCancel(string clientId, string parternId, string mailNo, string ordercodes)
        {
            string url = "http://service.yto56.net.cn/CommonOrderModeBServlet.action";

            // ordercodes goes into txLogisticID, and the remark element holds fixed text not taken
            // from any argument.
            string parameter = "<UpdateInfo>" +
                               "    <logisticProviderID>YTO</logisticProviderID>" +
                               "    <clientID>" + SecurityElement.Escape(clientId) + "</clientID>" +
                               "    <mailNo>" + SecurityElement.Escape(mailNo) + "</mailNo>" +
                               "    <txLogisticID>" + SecurityElement.Escape(ordercodes) + "</txLogisticID>" +
                               "    <infoType>INSTRUCTION</infoType>" +
                               "    <infoContent>WITHDRAW</infoContent>" +
                               "    <remark>你好</remark>" +
                               "</UpdateInfo>";

            #region Send

            var md5 = System.Security.Cryptography.MD5.Create();
            // This uses the same digest scheme as the order methods: Base64 of MD5 over the XML
            // plus parternId, then URL-encoded.
            string sign = "logistics_interface=" + HttpUtility.UrlEncode(parameter, Encoding.UTF8) + "&data_digest=" + HttpUtility.UrlEncode(Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(parameter + parternId))), Encoding.UTF8) + "&clientId=" + HttpUtility.UrlEncode(clientId, Encoding.UTF8);
            Encoding encoding = Encoding.UTF8;
            byte[] _postData = encoding.GetBytes(sign);
            var request = (HttpWebRequest)WebRequest.Create(SdkSupport.MarketUrl.Of("yto", url));
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            request.ContentLength = _postData.Length;
            Stream _stream = request.GetRequestStream();
            _stream.Write(_postData, 0, _postData.Length);
            HttpWebResponse webResponse = (HttpWebResponse)request.GetResponse();
            _stream.Close();
            HttpWebResponse resp = (HttpWebResponse)request.GetResponse();
            StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8);
            string content = sr.ReadToEnd();
            #endregion
            return content;

        }

        /// <summary>
        /// Returns the MD5 of the UTF-8 input as 32 uppercase hex characters, two per byte via
        /// "X2"; for example, a byte value 10 becomes "0A". This form is hex, whereas data_digest
        /// is Base64 of the same kind of hash.
        /// </summary>
        private string GetMD5Hash(string input)
        {
            var md5 = System.Security.Cryptography.MD5.Create();
            var hashBytes = md5.ComputeHash(Encoding.UTF8.GetBytes(input));

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hashBytes.Length; i++)
            {
                sb.Append(hashBytes[i].ToString("X2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Base64
        /// </summary>
        public static string EncodeBase64(Encoding encode, string source)
        {
            // Returns the Base64 form of source in the given encoding; for example, "ab" in UTF-8
            // is bytes 0x61 0x62, giving "YWI=". GetBytes runs outside the try, so a null source
            // or encoding throws. Only an exception from the conversion itself returns source
            // unchanged.
            byte[] bytes = encode.GetBytes(source);
            try
            {
                return Convert.ToBase64String(bytes);
            }
            catch
            {
                return source;
            }
        }

        /// <summary>
        /// xml 转 object
        /// </summary>
        /// <param name="type"></param>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static object Xml2Object(Type type, string xml)
        {
            // Creates an XmlSerializer for the given type on each call and returns an object the
            // caller must cast. The XML root must match the type's root name case-sensitively, or
            // Deserialize throws InvalidOperationException. Elements the type does not declare are
            // skipped.
            using (StringReader reader = new StringReader(xml))
            {
                var serializer = new XmlSerializer(type);
                return serializer.Deserialize(reader);
            }
        }
    }

    /// <summary>
    /// Response XML返回的父元素
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Response")]
    public class ResponseOrder
    {
        /// <summary>
        /// Maps a Response root carrying success and reason. success is kept as text, so callers
        /// compare strings rather than a bool, and a missing element leaves the property null.
        /// </summary>
        private string _success;
        [System.Xml.Serialization.XmlElement(ElementName = "success")]
        public string success
        {
            get { return _success; }
            set { _success = value; }
        }

        private string _reason;
        [System.Xml.Serialization.XmlElement(ElementName = "reason")]
        public string reason
        {
            get { return _reason; }
            set { _reason = value; }
        }
    }

    /// <summary>
    /// Response XML返回的父元素
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Response")]
    public partial class ResponseOrderMessage
    {
        /// <summary>
        /// Shares the Response root name with ResponseOrder and CancelResponse, so the same reply
        /// text can be deserialized into any of them, each keeping only the elements it declares.
        /// This one reads mailNo and the nested distributeInfo instead of reason.
        /// </summary>
        private string _success;
        [System.Xml.Serialization.XmlElement(ElementName = "success")]
        public string success
        {
            get { return _success; }
            set { _success = value; }
        }

        private string _mailNo;
        [System.Xml.Serialization.XmlElement(ElementName = "mailNo")]
        public string mailNo
        {
            get { return _mailNo; }
            set { _mailNo = value; }
        }

        /// <summary>
        /// This stays null when the reply has no distributeInfo element, so callers must check it
        /// before reading its fields.
        /// </summary>
        private DistributeInfo _distributeInfo;
        [System.Xml.Serialization.XmlElement(ElementName = "distributeInfo")]
        public DistributeInfo distributeInfo
        {
            get { return _distributeInfo; }
            set { _distributeInfo = value; }
        }
    }

    /// <summary>
    /// distributeInfo
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "distributeInfo")]
    public class DistributeInfo
    {
        /// <summary>
        /// Holds the routing data nested under distributeInfo. As a member of ResponseOrderMessage
        /// its element name comes from that member's XmlElement attribute, and this XmlRoot only
        /// applies when the class is deserialized on its own.
        /// </summary>
        private string _shortAddress;
        [System.Xml.Serialization.XmlElement(ElementName = "shortAddress")]
        public string shortAddress
        {
            get { return _shortAddress; }
            set { _shortAddress = value; }
        }
        private string _packageCenterCode;
        [System.Xml.Serialization.XmlElement(ElementName = "packageCenterCode")]
        public string packageCenterCode
        {
            get { return _packageCenterCode; }
            set { _packageCenterCode = value; }
        }
        private string _packageCenterName;
        [System.Xml.Serialization.XmlElement(ElementName = "packageCenterName")]
        public string packageCenterName
        {
            get { return _packageCenterName; }
            set { _packageCenterName = value; }
        }
    }

    /// <summary>
    /// UpdateInfo 取消便捷业务
    /// </summary>
    public class UpdateInfo
    {
        /// <summary>
        /// A plain holder for cancellation fields with no XML attributes, so a serializer would
        /// take element names from the property names as written. MailNoCancel builds its XML from
        /// separate strings and does not read this class.
        /// </summary>
        private string _ClientId;

        public string ClientId
        {
            get { return _ClientId; }
            set { _ClientId = value; }
        }
        private string _ParternId;
        public string ParternId
        {
            get { return _ParternId; }
            set { _ParternId = value; }
        }

        private string _MailNo;

        public string MailNo
        {
            get { return _MailNo; }
            set { _MailNo = value; }
        }

        private string _LogisticProviderID;

        public string LogisticProviderID
        {
            get { return _LogisticProviderID; }
            set { _LogisticProviderID = value; }
        }

        private string _TxLogisticID;


        public string TxLogisticID
        {
            get { return _TxLogisticID; }
            set { _TxLogisticID = value; }
        }

        private string _InfoType;


        public string InfoType
        {
            get { return _InfoType; }
            set { _InfoType = value; }
        }

        private string _InfoContent;


        public string InfoContent
        {
            get { return _InfoContent; }
            set { _InfoContent = value; }
        }

        private string _Remark;

        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }

    }

    /// <summary>
    /// Input to MailNoGet and OverseaGet. Only ClientId, ParternId, TxLogisticID, Sender, Receiver
    /// and the first ItemList entry are read there. LogisticProviderID and Remark are not read, and
    /// the XML carries a fixed provider value and an empty remark instead.
    /// </summary>
    public class RequestOrder
    {
        private string _ClientId;
        public string ClientId
        {
            get { return _ClientId; }
            set { _ClientId = value; }
        }
        /// <summary>
        /// 合作伙伴标识
        /// </summary>
        private string _ParternId;
        /// <summary>
        /// The key appended to the XML before hashing. It is not sent as a field itself.
        /// </summary>
        public string ParternId
        {
            get { return _ParternId; }
            set { _ParternId = value; }
        }

        /// <summary>
        /// 商城订单号
        /// </summary>
        private string _TxLogisticID;
        /// <summary>
        /// Written to the txLogisticID element. The clientId form field uses ClientId instead.
        /// </summary>
        public string TxLogisticID
        {
            get { return _TxLogisticID; }
            set { _TxLogisticID = value; }
        }
        private string _LogisticProviderID;
        public string LogisticProviderID
        {
            get { return _LogisticProviderID; }
            set { _LogisticProviderID = value; }
        }

        /// <summary>
        /// 订单备注
        /// </summary>
        private string _Remark;

        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }

        /// <summary>
        /// 发件人
        /// </summary>
        private Sender _Sender;

        public Sender Sender
        {
            get { return _Sender; }
            set { _Sender = value; }
        }
        /// <summary>
        /// 收件人
        /// </summary>
        private Receiver _Receiver;

        public Receiver Receiver
        {
            get { return _Receiver; }
            set { _Receiver = value; }
        }

        /// <summary>
        /// 物品信息
        /// </summary>
        private List<Item> _ItemList;

        /// <summary>
        /// Must hold at least one entry, and only the entry at index 0 is sent.
        /// </summary>
        public List<Item> ItemList
        {
            get { return _ItemList; }
            set { _ItemList = value; }
        }
    }

    /// <summary>
    /// Name, Phone, Mobile, Prov, City and Address are written into the sender element after
    /// escaping. PostCode is not read, and that element is left empty.
    /// </summary>
    public class Sender
    {
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _PostCode;
        public string PostCode
        {
            get { return _PostCode; }
            set { _PostCode = value; }
        }
        private string _Phone;
        public string Phone
        {
            get { return _Phone; }
            set { _Phone = value; }
        }
        private string _Mobile;
        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; }
        }
        private string _Prov;
        public string Prov
        {
            get { return _Prov; }
            set { _Prov = value; }
        }
        private string _City;
        public string City
        {
            get { return _City; }
            set { _City = value; }
        }
        private string _Address;
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }
    }

    /// <summary>
    /// Handled the same way as Sender and written into the receiver element, with PostCode likewise
    /// not read.
    /// </summary>
    public class Receiver
    {
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _PostCode;
        public string PostCode
        {
            get { return _PostCode; }
            set { _PostCode = value; }
        }
        private string _Phone;
        public string Phone
        {
            get { return _Phone; }
            set { _Phone = value; }
        }
        private string _Mobile;
        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; }
        }
        private string _Prov;
        public string Prov
        {
            get { return _Prov; }
            set { _Prov = value; }
        }
        private string _City;
        public string City
        {
            get { return _City; }
            set { _City = value; }
        }
        private string _Address;
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }
    }
    /// <summary>
    /// All three values are strings and are written as given after escaping, so no number
    /// formatting happens here. For example, Number "2" is sent as &lt;number&gt;2&lt;/number&gt;,
    /// and a null value gives an empty element.
    /// </summary>
    public class Item
    {
        private string _ItemName;
        public string ItemName
        {
            get { return _ItemName; }
            set { _ItemName = value; }
        }

        private string _Number;

        public string Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        private string _ItemValue;

        public string ItemValue
        {
            get { return _ItemValue; }
            set { _ItemValue = value; }
        }

    }
    /// <summary>
    /// 取消便捷业务返回属性
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Response")]
    public class CancelResponse
    {

        /// <summary>
        /// The shape expected back from MailNoCancel. Like ResponseOrder, it holds success and
        /// reason as text, and either is null when its element is absent.
        /// </summary>
        private string _success;
        [System.Xml.Serialization.XmlElement(ElementName = "success")]
        public string success
        {
            get { return _success; }
            set { _success = value; }
        }

        private string _reason;
        [System.Xml.Serialization.XmlElement(ElementName = "reason")]
        public string reason
        {
            get { return _reason; }
            set { _reason = value; }
        }
    }
}
