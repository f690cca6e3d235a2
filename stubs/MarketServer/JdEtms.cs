// Stand-in for JD's courier service (京东快递, ETMS) as the BeltaRel client calls it for JD e-waybills: the area lists, the delivery range check,
// the waybill numbers of a merchant code and the waybill's hand-over (取件); with the area lists, the seller's sender addresses (jingdong.vender.shipaddress.query, shipaddresses.json).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// Data (jd/): areas.json [{"id","name","parentId" (0 for a province)}]; customers.json [{"customerCode","vender_id","prefix","next" (the
    /// number of the next waybill),"provinces":[the provinces it delivers to, as the receiver's address begins],"siteName","road"}];
    /// waybills.json, the waybills handed out and sent: [{"customerCode","deliveryId","orderId","receiveName","receiveAddress","sent"}].
    /// </summary>
    public partial class Jd
    {
        private void AddEtmsHandlers()
        {
            Handlers["jingdong.area.province.get"] = AreaProvinceGet;
            Handlers["jingdong.area.city.get"] = AreaCityGet;
            Handlers["jingdong.area.county.get"] = AreaCountyGet;
            Handlers["jingdong.vender.shipaddress.query"] = VenderShipaddressQuery;
            Handlers["jingdong.etms.range.check"] = EtmsRangeCheck;
            Handlers["jingdong.etms.waybillcode.get"] = EtmsWaybillcodeGet;
            Handlers["jingdong.etms.waybill.send"] = EtmsWaybillSend;
        }

        private JArray Areas(long parentId)
        {
            return new JArray(Data.Load<JArray>(P, "areas").OfType<JObject>().Where(a => ((long?)a["parentId"] ?? 0) == parentId)
                .Select(a => new JObject { ["id"] = a["id"], ["name"] = a["name"] }));
        }

        private string AreaProvinceGet(MarketCall call)
        {
            return Answer(call, new JObject { ["provinceAreas"] = Areas(0) });
        }

        private string AreaCityGet(MarketCall call)
        {
            long parentId = ParseLong((string)Param(call)["parent_id"], -1);
            return Answer(call, new JObject { ["cityAreas"] = Areas(parentId) });
        }

        private string AreaCountyGet(MarketCall call)
        {
            long parentId = ParseLong((string)Param(call)["parent_id"], -1);
            return Answer(call, new JObject { ["countyAreas"] = Areas(parentId) });
        }

        /// <summary>
        /// The calling shop's sender addresses, shipaddresses.json [{"vender_id","id","contact","phone","zip_code","full_address","full_area_id","default_address_flag","modify_time"}].
        /// </summary>
        private string VenderShipaddressQuery(MarketCall call)
        {
            JObject shop = Shop(call);
            JArray list = new JArray(Data.Load<JArray>(P, "shipaddresses").OfType<JObject>()
                .Where(a => (string)a["vender_id"] == (string)shop["vender_id"]));
            return Answer(call, new JObject { ["result"] = new JObject { ["ship_address_s"] = list } });
        }

        /// <summary>
        /// The merchant code's courier account of the calling shop; refused when the shop has none by that code.
        /// </summary>
        private JObject Customer(MarketCall call, JArray customers, string customerCode)
        {
            JObject shop = Shop(call);
            JObject customer = customers.OfType<JObject>().FirstOrDefault(c => (string)c["customerCode"] == customerCode && (string)c["vender_id"] == (string)shop["vender_id"]);
            if (customer == null)
            {
                throw new MarketError("31", "商家编码不存在：" + customerCode);
            }
            return customer;
        }

        /// <summary>
        /// jingdong.etms.range.check: rcode 100 with the account's site and road when the receiver's address begins with a province it
        /// delivers to, rcode 200 (不可京配) otherwise.
        /// </summary>
        private string EtmsRangeCheck(MarketCall call)
        {
            JObject param = Param(call);
            JObject customer = Customer(call, Data.Load<JArray>(P, "customers"), (string)param["customerCode"]);
            string address = (string)param["receiveAddress"] ?? string.Empty;
            bool reaches = (customer["provinces"] as JArray ?? new JArray()).Any(p => address.StartsWith((string)p));
            JObject result = reaches
                ? new JObject { ["rcode"] = "100", ["rmessage"] = "成功", ["siteName"] = customer["siteName"], ["road"] = customer["road"] }
                : new JObject { ["rcode"] = "200", ["rmessage"] = "超出配送范围：" + address };
            return Answer(call, new JObject { ["resultInfo"] = result });
        }

        /// <summary>
        /// jingdong.etms.waybillcode.get: the next preNum waybill numbers of the merchant code (prefix and running number), kept as handed out.
        /// </summary>
        private string EtmsWaybillcodeGet(MarketCall call)
        {
            JObject param = Param(call);
            int count = (int)ParseLong((string)param["preNum"], 1);
            List<string> numbers = new List<string>();
            lock (Data.Sync)
            {
                JArray customers = Data.Load<JArray>(P, "customers");
                JObject customer = Customer(call, customers, (string)param["customerCode"]);
                JArray waybills = Data.Load<JArray>(P, "waybills");
                for (int i = 0; i < Math.Max(1, count); i++)
                {
                    long next = (long?)customer["next"] ?? 1;
                    customer["next"] = next + 1;
                    string number = (string)customer["prefix"] + next.ToString("D10");
                    numbers.Add(number);
                    waybills.Add(new JObject { ["customerCode"] = customer["customerCode"], ["deliveryId"] = number, ["sent"] = false });
                }
                Data.Save(P, "customers", customers);
                Data.Save(P, "waybills", waybills);
            }
            return Answer(call, new JObject { ["resultInfo"] = new JObject { ["code"] = "100", ["message"] = "成功", ["deliveryIdList"] = new JArray(numbers) } });
        }

        /// <summary>
        /// jingdong.etms.waybill.send: a waybill handed out to the merchant code is given its order and receiver and marked sent; an unknown
        /// waybill answers its message.
        /// </summary>
        private string EtmsWaybillSend(MarketCall call)
        {
            JObject param = Param(call);
            JObject result;
            lock (Data.Sync)
            {
                JObject customer = Customer(call, Data.Load<JArray>(P, "customers"), (string)param["customerCode"]);
                JArray waybills = Data.Load<JArray>(P, "waybills");
                JObject waybill = waybills.OfType<JObject>().FirstOrDefault(w => (string)w["deliveryId"] == (string)param["deliveryId"] && (string)w["customerCode"] == (string)customer["customerCode"]);
                if (waybill == null)
                {
                    result = new JObject { ["code"] = "107", ["message"] = "运单号不存在：" + param["deliveryId"] };
                }
                else
                {
                    waybill["orderId"] = param["orderId"];
                    waybill["receiveName"] = param["receiveName"];
                    waybill["receiveAddress"] = param["receiveAddress"];
                    waybill["sent"] = true;
                    Data.Save(P, "waybills", waybills);
                    result = new JObject { ["code"] = "100", ["message"] = "接单成功" };
                }
            }
            return Answer(call, new JObject { ["resultInfo"] = result });
        }
    }
}
