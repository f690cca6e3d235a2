// Stand-in for the 百世供应链 (Best) transport service: waybill apply, print request, order create and cancel on the shared courier data.
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The client posts parternID, serviceType (the method), digest = Base64(MD5(bizData + partner key)), bizData (JSON)
    /// and msgId. The account is best/accounts.json's ShipperCode "BEST" entry whose CustomerName is parternID and
    /// CustomerPwd the partner key; created transport orders are kept in best/orders.json.
    /// </summary>
    public class Best : Platform
    {
        private readonly Couriers _couriers;

        public Best(DataStore data) : base(data)
        {
            _couriers = new Couriers(data, "best");
            Handlers["TmsWaybillApply"] = WaybillApply;
            Handlers["BillPrintRequest"] = BillPrint;
            Handlers["TmsCreateOrder"] = CreateOrder;
            Handlers["TmsCancelOrder"] = CancelOrder;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["serviceType"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            JObject error = new JObject { ["errorCode"] = code, ["errorDescription"] = message };
            return new JObject
            {
                ["result"] = false,
                ["errorCode"] = code,
                ["errorDescription"] = message,
                ["errors"] = new JObject { ["error"] = new JArray(error) }
            }.ToString();
        }

        private string WaybillApply(MarketCall call)
        {
            JObject bizData = Signed(call);
            JArray waybills = new JArray();
            foreach (JObject order in (bizData.SelectToken("orders.order") as JArray ?? new JArray()).OfType<JObject>())
            {
                JToken receiver = order["receiver"] ?? new JObject();
                JObject number = _couriers.Next("BEST", call.Form["parternID"], null, (string)order["customerOrderCode"], receiver);
                waybills.Add(new JObject
                {
                    ["customerOrderCode"] = order["customerOrderCode"],
                    ["mailNo"] = number["LogisticCode"],
                    ["markDestination"] = (string)receiver["city"] + (string)receiver["district"],
                    ["pkgCode"] = receiver["city"],
                    ["sortingCode"] = receiver["province"]
                });
            }
            return new JObject { ["result"] = true, ["waybills"] = new JObject { ["waybill"] = waybills } }.ToString();
        }

        private string BillPrint(MarketCall call)
        {
            JObject bizData = Signed(call);
            JArray details = new JArray();
            foreach (JObject detail in (bizData["EDIPrintDetailList"] as JArray ?? new JArray()).OfType<JObject>())
            {
                JObject number = _couriers.Next("BEST", call.Form["parternID"], null, (string)detail["txLogisticID"], detail);
                JObject printed = (JObject)detail.DeepClone();
                printed["mailNo"] = number["LogisticCode"];
                printed["markDestination"] = (string)detail["receiveCity"] + (string)detail["receiveCounty"];
                printed["sortingCode"] = detail["receiveProvince"];
                details.Add(printed);
            }
            return new JObject { ["result"] = "SUCCESS", ["EDIPrintDetailList"] = details }.ToString();
        }

        /// <summary>
        /// A transport order for a number handed out to that order and not cancelled.
        /// </summary>
        private string CreateOrder(MarketCall call)
        {
            JObject bizData = Signed(call);
            string orderCode = (string)bizData["orderCode"];
            string mailNo = (string)bizData["shippingOrderNo"];
            lock (Data.Sync)
            {
                bool handedOut = (Data.Load<JObject>("best", "waybills")["numbers"] as JArray ?? new JArray()).OfType<JObject>().Any(n =>
                    (string)n["LogisticCode"] == mailNo && (string)n["OrderCode"] == orderCode && !(bool)(n["Cancelled"] ?? false));
                if (!handedOut)
                {
                    throw new MarketError("S02", "waybill " + mailNo + " was not handed out for order " + orderCode);
                }
                JArray orders = Data.Load<JArray>("best", "orders");
                bizData["parternID"] = call.Form["parternID"];
                orders.Add(bizData);
                Data.Save("best", "orders", orders);
            }
            return new JObject { ["result"] = true }.ToString();
        }

        private string CancelOrder(MarketCall call)
        {
            JObject bizData = Signed(call);
            _couriers.Cancel("BEST", "OrderCode", (string)bizData["orderCode"]);
            return new JObject { ["result"] = true }.ToString();
        }

        /// <summary>
        /// The caller's account must be known and the digest must match its key; answers bizData.
        /// </summary>
        private JObject Signed(MarketCall call)
        {
            string bizData = call.Form["bizData"] ?? string.Empty;
            _couriers.Signed("BEST", call.Form["parternID"], bizData, call.Form["digest"]);
            try
            {
                return JObject.Parse(bizData);
            }
            catch (Newtonsoft.Json.JsonException)
            {
                throw new MarketError("S03", "bizData is no JSON object");
            }
        }
    }
}
