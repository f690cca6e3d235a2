// Stand-in for the YunDa courier e-waybill service: order create (number) and cancel on the shared courier data, XML answers.
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The client posts partnerid (the account's CustomerName in yunda/accounts.json, ShipperCode "YUNDA"), request (the method:
    /// data, cancel_order), xmldata (Base64 of &lt;orders&gt;&lt;order&gt;...) and validation = Base64(MD5(xmldata + CustomerPwd)).
    /// </summary>
    public class Yunda : Platform
    {
        private readonly Couriers _couriers;

        public Yunda(DataStore data) : base(data)
        {
            _couriers = new Couriers(data, "yunda");
            Handlers["data"] = CreateOrder;
            Handlers["cancel_order"] = CancelOrder;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["request"] ?? call.Path;
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return Answer(new XElement("status", "0"), new XElement("msg", message));
        }

        private string CreateOrder(MarketCall call)
        {
            XElement order = Order(call);
            XElement receiver = order.Element("receiver") ?? new XElement("receiver");
            JObject receiverJson = new JObject(receiver.Elements().Select(e => new JProperty(e.Name.LocalName, e.Value)));
            JObject number = _couriers.Next("YUNDA", call.Form["partnerid"], null, (string)order.Element("order_serial_no"), receiverJson);
            return Answer(new XElement("order_serial_no", (string)order.Element("order_serial_no")),
                new XElement("mail_no", (string)number["LogisticCode"]), new XElement("status", "1"), new XElement("msg", "成功"),
                new XElement("pdf_info", string.Empty));
        }

        private string CancelOrder(MarketCall call)
        {
            XElement order = Order(call);
            _couriers.Cancel("YUNDA", (string)order.Element("mailno"));
            return Answer(new XElement("order_serial_no", (string)order.Element("order_serial_no")), new XElement("status", "1"), new XElement("msg", "成功"));
        }

        /// <summary>
        /// The first order of a signed call.
        /// </summary>
        private XElement Order(MarketCall call)
        {
            string xmldata = call.Form["xmldata"] ?? string.Empty;
            _couriers.Signed("YUNDA", call.Form["partnerid"], xmldata, call.Form["validation"]);
            try
            {
                XElement order = XElement.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(xmldata))).Element("order");
                if (order != null)
                {
                    return order;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is System.Xml.XmlException)
            {
            }
            throw new MarketError("S03", "xmldata holds no order");
        }

        private static string Answer(params XElement[] fields)
        {
            return new XElement("responses", new XElement("response", fields)).ToString();
        }
    }
}
