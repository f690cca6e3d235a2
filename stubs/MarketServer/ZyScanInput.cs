// Stand-in for the vendor's scan-input order list (http://orders.example/api/ZyOrderList, through the program's proxy setting) that
// ZYORDER's 扫描录入 pulls (OrderListService.GetScanInputOrder): the orders scanned in under a user's sign, page by page.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;

namespace MarketServer
{
    /// <summary>
    /// GET api/ZyOrderList?data=&lt;the program's RijndaelCrypt of {"renrafenName","orderTime","page","pageSize"}&gt; answers
    /// {"TotalCount","OrderList":[...]}: the orders of that sign scanned in since orderTime, oldest first, that page of them.
    /// Data (zy/): scanorders.json [{"renrafenName" (the user's sign, AppConfig ZYScanInputSign; its '-' are sent as 'A'),
    /// "orderTime" ("yyyy-MM-dd HH:mm:ss"), "OrderCode", "ReceiverName", "ReceiverPhone", "ReceiverAddress" ("省 市 区 街道"),
    /// "ProductName", "ProductId"}]. A call that does not decrypt answers {"Code","Message"} with no OrderList.
    /// </summary>
    public class ZyScanInput : Platform
    {
        private const string P = "zy";

        public ZyScanInput(DataStore data) : base(data)
        {
            Handlers["orders.example/api/ZyOrderList"] = OrderList;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Path;
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["Code"] = code, ["Message"] = message }.ToString();
        }

        private string OrderList(MarketCall call)
        {
            JObject request;
            try
            {
                // the cipher text comes unescaped in the query, where its '+' reads as a space
                request = JObject.Parse(RijndaelCrypt.DecryptTo((call.Form["data"] ?? string.Empty).Replace(' ', '+')));
            }
            catch (Exception)
            {
                throw new MarketError("400", "data 无法解密");
            }
            string sign = (string)request["renrafenName"];
            DateTime since = DateTime.ParseExact((string)request["orderTime"], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            int page = (int?)request["page"] ?? 1;
            int pageSize = (int?)request["pageSize"] ?? 100;
            if (string.IsNullOrEmpty(sign) || page < 1 || pageSize < 1)
            {
                throw new MarketError("400", "renrafenName、page、pageSize 不正确");
            }
            JObject[] orders = Data.Load<JArray>(P, "scanorders").OfType<JObject>()
                .Where(o => ((string)o["renrafenName"] ?? string.Empty).Replace('-', 'A') == sign)
                .Where(o => DateTime.ParseExact((string)o["orderTime"], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) >= since)
                .OrderBy(o => (string)o["orderTime"]).ToArray();
            return new JObject { ["TotalCount"] = orders.Length, ["OrderList"] = new JArray(orders.Skip((page - 1) * pageSize).Take(pageSize)) }.ToString();
        }
    }
}
