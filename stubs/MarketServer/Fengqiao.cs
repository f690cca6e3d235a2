// Stand-in for the FQ courier e-waybill service: order (number), sub-numbers and cancel on the shared courier data, XML answers.
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The client posts xml (&lt;Request service=".."&gt;&lt;Head&gt;client code&lt;/Head&gt;&lt;Body&gt;request&lt;/Body&gt;&lt;/Request&gt;) and
    /// verifyCode = Base64(MD5(xml + check word)); the account is fengqiao/accounts.json's ShipperCode "SF" entry whose
    /// CustomerName is the client code and CustomerPwd the check word.
    /// </summary>
    public class Fengqiao : Platform
    {
        private readonly Couriers _couriers;

        public Fengqiao(DataStore data) : base(data)
        {
            _couriers = new Couriers(data, "fengqiao");
            Handlers["OrderService"] = Order;
            Handlers["OrderZDService"] = SubNumbers;
            Handlers["OrderConfirmService"] = Confirm;
        }

        public override string MethodOf(MarketCall call)
        {
            try
            {
                return (string)XElement.Parse(call.Form["xml"] ?? string.Empty).Attribute("service");
            }
            catch (XmlException)
            {
                return null;
            }
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new XElement("Response", new XElement("Head", "ERR"), new XElement("ERROR", new XAttribute("code", code), message)).ToString();
        }

        /// <summary>
        /// A number for the order, with its route label from the receiver's province and city.
        /// </summary>
        private string Order(MarketCall call)
        {
            XElement request = Signed(call);
            string orderId = (string)request.Element("Orderid");
            JObject receiver = new JObject(request.Elements().Where(e => e.Name.LocalName.StartsWith("D_")).Select(e => new JProperty(e.Name.LocalName, e.Value)));
            JObject number = _couriers.Next("SF", Client(call), null, orderId, receiver);
            XElement detail = new XElement("rls_detail",
                new XAttribute("destRouteLabel", (string)request.Element("D_City") + (string)request.Element("D_County")),
                new XAttribute("destCityCode", (string)request.Element("D_City") ?? string.Empty),
                new XAttribute("proCode", (string)request.Element("Express_Type") ?? string.Empty));
            XElement response = new XElement("OrderResponse", new XAttribute("orderid", orderId ?? string.Empty),
                new XAttribute("mailno", (string)number["LogisticCode"]), new XAttribute("destcode", (string)request.Element("D_City") ?? string.Empty),
                new XAttribute("filter_result", "2"), new XElement("rls_info", detail));
            return Answer(response);
        }

        /// <summary>
        /// Parcel_Quantity sub-numbers of the order (the same ones when asked again).
        /// </summary>
        private string SubNumbers(MarketCall call)
        {
            XElement request = Signed(call);
            string orderId = (string)request.Element("Orderid");
            int count;
            int.TryParse((string)request.Element("Parcel_Quantity"), out count);
            string[] numbers = Enumerable.Range(1, count)
                .Select(i => (string)_couriers.Next("SF", Client(call), null, orderId + "-" + i, new JObject())["LogisticCode"]).ToArray();
            return Answer(new XElement("OrderZDResponse", new XElement("OrderZDResponse", new XAttribute("orderid", orderId ?? string.Empty),
                new XAttribute("mailno_zd", string.Join(",", numbers)))));
        }

        /// <summary>
        /// DealType 2 cancels the order's number.
        /// </summary>
        private string Confirm(MarketCall call)
        {
            XElement request = Signed(call);
            string orderId = (string)request.Element("Orderid");
            if ((string)request.Element("DealType") != "2")
            {
                throw new MarketError("8016", "only DealType 2 (cancel) is served");
            }
            _couriers.Cancel("SF", "OrderCode", orderId);
            return Answer(new XElement("OrderConfirmResponse", new XAttribute("orderid", orderId ?? string.Empty), new XAttribute("res_status", "2")));
        }

        private static string Client(MarketCall call)
        {
            return (string)XElement.Parse(call.Form["xml"]).Element("Head");
        }

        /// <summary>
        /// The request element in Body of a signed call.
        /// </summary>
        private XElement Signed(MarketCall call)
        {
            string xml = call.Form["xml"];
            _couriers.Signed("SF", Client(call), xml, call.Form["verifyCode"]);
            XElement request = XElement.Parse(xml).Element("Body")?.Elements().FirstOrDefault();
            if (request == null)
            {
                throw new MarketError("8000", "the request has no Body");
            }
            return request;
        }

        private static string Answer(XElement body)
        {
            return new XElement("Response", new XElement("Head", "OK"), new XElement("Body", body)).ToString();
        }
    }
}
