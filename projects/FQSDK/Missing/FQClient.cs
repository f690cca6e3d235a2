// the courier client and the sub-number and cancel calls of the FQ e-waybill service, used by part 140's WdWaybillCodeGetPresenter.
namespace FQSDK
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml.Serialization;
    using SdkSupport;

    /// <summary>
    /// 客户端：请求为 &lt;Request service=".."&gt;&lt;Head&gt;客户编码&lt;/Head&gt;&lt;Body&gt;请求 XML&lt;/Body&gt;&lt;/Request&gt;，
    /// 以表单 xml 与 verifyCode = Base64(MD5(xml + 校验码)) 发往市场替身（MarketServer.Url + "fengqiao/" + 服务名），返回 XML 原文
    /// </summary>
    public static class FQClient
    {
        /// <summary>
        /// 下单取号
        /// </summary>
        public static string GetWaybillCode(WayBillGetRequest request, string clientCode, string checkWord)
        {
            return Post("OrderService", request, clientCode, checkWord);
        }

        /// <summary>
        /// 子单号
        /// </summary>
        public static string GetZDWaybillCode(WaybillGetZDRequest request, string clientCode, string checkWord)
        {
            return Post("OrderZDService", request, clientCode, checkWord);
        }

        /// <summary>
        /// 订单确认/取消（DealType 2 为取消）
        /// </summary>
        public static string CancelWaybillCode(CancelWaybillRequest request, string clientCode, string checkWord)
        {
            return Post("OrderConfirmService", request, clientCode, checkWord);
        }

        /// <summary>
        /// 筛单（收件地址能否派送）
        /// </summary>
        public static string OrderFilter(OrderFilterRequest request, string clientCode, string checkWord)
        {
            return Post("OrderFilterService", request, clientCode, checkWord);
        }

        public static object Xml2Object(Type type, string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }

        private static string Post(string service, object request, string clientCode, string checkWord)
        {
            string body;
            using (StringWriter writer = new StringWriter())
            {
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                ns.Add(string.Empty, string.Empty);
                new XmlSerializer(request.GetType()).Serialize(writer, request, ns);
                body = writer.ToString();
                body = body.Substring(body.IndexOf("?>", StringComparison.Ordinal) + 2);
            }
            string xml = "<Request service=\"" + service + "\" lang=\"zh-CN\"><Head>" + System.Security.SecurityElement.Escape(clientCode)
                         + "</Head><Body>" + body + "</Body></Request>";
            string verifyCode;
            using (MD5 md5 = MD5.Create())
            {
                verifyCode = Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(xml + checkWord)));
            }
            Dictionary<string, string> form = new Dictionary<string, string> { { "xml", xml }, { "verifyCode", verifyCode } };
            return FormPost.Post(MarketUrl.Root + "fengqiao/" + service, form);
        }
    }

    /// <summary>
    /// 订单确认/取消请求
    /// </summary>
    public class CancelWaybillRequest
    {
        public string Orderid { get; set; }

        public int DealType { get; set; }

        public OrderConfirmOption OrderConfirmOption { get; set; }
    }

    /// <summary>
    /// 确认选项（取消时为空）
    /// </summary>
    public class OrderConfirmOption
    {
    }

    /// <summary>
    /// 取号失败的应答：ERROR 为原因
    /// </summary>
    [XmlRoot(ElementName = "Response")]
    public class ErrorResponse
    {
        [XmlElement(ElementName = "ERROR")]
        public string Error { get; set; }
    }

    [XmlRoot(ElementName = "Response")]
    public class ZDErrorResponse : ErrorResponse
    {
    }

    [XmlRoot(ElementName = "Response")]
    public class WaybillGetZDResponseReulst
    {
        [XmlElement(ElementName = "Head")]
        public string Head { get; set; }
    }

    [XmlRoot(ElementName = "Response")]
    public class WaybillGetZDResponseBody
    {
        [XmlElement(ElementName = "Body")]
        public WaybillGetZDResponse Body { get; set; }
    }

    public class WaybillGetZDResponse
    {
        [XmlElement(ElementName = "OrderZDResponse")]
        public WaybillGetZDResponseChild OrderZDResponse { get; set; }
    }

    public class WaybillGetZDResponseChild
    {
        [XmlElement(ElementName = "OrderZDResponse")]
        public OrderZDResponse OrderZDResponse { get; set; }
    }

    /// <summary>
    /// 子单号：母单号与逗号分隔的子单号
    /// </summary>
    public class OrderZDResponse
    {
        [XmlAttribute("orderid")]
        public string OrderId { get; set; }

        [XmlAttribute("main_mailno")]
        public string Main_Mailno { get; set; }

        [XmlAttribute("mailno_zd")]
        public string Mailno_Zd { get; set; }
    }
}

namespace Fqsdk
{
    // Imported by part 140's CainiaoWaybillCodeGetPresenter, which takes no type from it: one internal marker so the namespace exists.
    internal static class NamespaceMarker
    {
    }
}
