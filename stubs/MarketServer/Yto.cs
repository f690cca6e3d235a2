// Stand-in for the YTO courier e-waybill service: order (number) and withdraw on the shared courier data, XML answers; and a waybill's trace (JSON).
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The client posts logistics_interface (RequestOrder or UpdateInfo XML), data_digest = Base64(MD5(xml + partner key))
    /// and clientId to the servlet path (the method); the account is yto/accounts.json's ShipperCode "YTO" entry whose
    /// CustomerName is clientId and CustomerPwd the partner key.
    /// </summary>
    public class Yto : Platform
    {
        private readonly Couriers _couriers;

        public Yto(DataStore data) : base(data)
        {
            _couriers = new Couriers(data, "yto");
            Handlers["CommonOrderModeBPlusServlet.action"] = Order;
            Handlers["overseaOrderServlet.action"] = Order;
            Handlers["CommonOrderModeBServlet.action"] = Withdraw;
            // the trace query (KdSDK's YtoExpressMessgeGet) is posted to the service's root address
            Handlers[""] = Trace;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Path.Split('/').Last();
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new XElement("Response", new XElement("success", "false"), new XElement("code", code), new XElement("reason", message)).ToString();
        }

        /// <summary>
        /// A number for txLogisticID, with its short address (receiver's city and address start) and package centre (province);
        /// orderMessage repeats the number with its 大头笔 (the receiver's city) as the older clients read it.
        /// </summary>
        private string Order(MarketCall call)
        {
            XElement order = Signed(call);
            XElement receiver = order.Element("receiver") ?? new XElement("receiver");
            JObject receiverJson = new JObject(receiver.Elements().Select(e => new JProperty(e.Name.LocalName, e.Value)));
            JObject number = _couriers.Next("YTO", call.Form["clientId"], null, (string)order.Element("txLogisticID"), receiverJson);
            return new XElement("Response", new XElement("success", "true"), new XElement("txLogisticID", (string)order.Element("txLogisticID")),
                new XElement("mailNo", (string)number["LogisticCode"]),
                new XElement("orderMessage", new XElement("mailNo", (string)number["LogisticCode"]), new XElement("bigPen", (string)receiver.Element("city"))),
                new XElement("distributeInfo",
                    new XElement("shortAddress", (string)receiver.Element("city")),
                    new XElement("packageCenterCode", (string)receiver.Element("prov")),
                    new XElement("packageCenterName", (string)receiver.Element("prov") + (string)receiver.Element("city")))).ToString();
        }

        private string Withdraw(MarketCall call)
        {
            XElement update = Signed(call);
            if ((string)update.Element("infoContent") != "WITHDRAW")
            {
                throw new MarketError("S04", "only WITHDRAW is served");
            }
            _couriers.Cancel("YTO", (string)update.Element("mailNo"));
            return new XElement("Response", new XElement("success", "true")).ToString();
        }

        /// <summary>
        /// The trace of BillCode (kdniao/traces.json, the couriers' shared traces) as {"Result":{"WaybillProcessInfo":[{"Upload_Time","ProcessInfo"}]}},
        /// steps oldest first; none without a trace.
        /// </summary>
        private string Trace(MarketCall call)
        {
            JArray steps = Kdniao.Steps(Kdniao.Trace(Data, call.Form["BillCode"]));
            return new JObject
            {
                ["Result"] = new JObject
                {
                    ["WaybillProcessInfo"] = new JArray(steps.Select(s => new JObject { ["Upload_Time"] = s["Time"], ["ProcessInfo"] = s["Context"] }))
                }
            }.ToString();
        }

        private XElement Signed(MarketCall call)
        {
            string xml = call.Form["logistics_interface"] ?? string.Empty;
            _couriers.Signed("YTO", call.Form["clientId"], xml, call.Form["data_digest"]);
            try
            {
                return XElement.Parse(xml);
            }
            catch (XmlException)
            {
                throw new MarketError("S03", "logistics_interface is no XML");
            }
        }
    }
}
