// Stand-in for the kdniao courier platform: member registration and e-waybill numbers (get, cancel) on the shared courier data, and a waybill's trace
// (KdExpressGet.ashx, KdExpressGetByCode.ashx; also asked as the kuaidi100 query of the order tools' 快递跟踪, www.kuaidi100.com/query through the
// program's proxy setting, and as the rebate vendor's query of 物流单号批量查询及发货, yun.zhuzhufanli.com/mini/query, and its upload of 物流单号批量提交, mini/create).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The client posts RequestData (JSON), EBusinessID, RequestType, DataSign, DataType; the method is RequestType
    /// (1007 e-waybill get, 1147 cancel) or, without one, the last part of the path (reg).
    /// Members (EBusinessID, AppKey) are kept in kdniao/members.json; accounts and numbers as Couriers keeps them.
    /// </summary>
    public class Kdniao : Platform
    {
        private readonly Couriers _couriers;

        public Kdniao(DataStore data) : base(data)
        {
            _couriers = new Couriers(data, "kdniao");
            Handlers["1007"] = WaybillGet;
            Handlers["1147"] = WaybillCancel;
            Handlers["reg"] = Register;
            Handlers["KdLogisticsNoPush.ashx"] = LogisticsNoPush;
            Handlers["KdExpressGet.ashx"] = ExpressGet;
            Handlers["KdExpressGetByCode.ashx"] = ExpressGetByCode;
            Handlers["query"] = Kuaidi100Query;
            Handlers["mini/query"] = ZhuzhuQuery;
            Handlers["mini/create"] = ZhuzhuCreate;
        }

        /// <summary>
        /// The rebate vendor's calls (mini/query, mini/create) keep their whole path: their last part would be the kuaidi100 query's.
        /// </summary>
        public override string MethodOf(MarketCall call)
        {
            return call.Form["RequestType"] ?? (call.Path.StartsWith("mini/") ? call.Path : call.Path.Split('/').Last());
        }

        /// <summary>
        /// The waybill's trace in kdniao/traces.json [{"LogisticCode","State" (2 在途, 3 签收, 4 问题件),"Traces":[{"Time","Context"}]}]
        /// (steps oldest first), or null.
        /// </summary>
        internal static JObject Trace(DataStore data, string code)
        {
            return data.Load<JArray>("kdniao", "traces").OfType<JObject>().FirstOrDefault(t => !string.IsNullOrEmpty(code) && (string)t["LogisticCode"] == code);
        }

        internal static JArray Steps(JObject trace)
        {
            return trace == null ? new JArray() : (JArray)(trace["Traces"] ?? new JArray()).DeepClone();
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject
            {
                ["EBusinessID"] = call.Form["EBusinessID"],
                ["Success"] = false,
                ["ResultCode"] = code,
                ["Reason"] = message,
                ["ErrCode"] = code,
                ["ErrMessage"] = message
            }.ToString();
        }

        private string WaybillGet(MarketCall call)
        {
            CheckMember(call);
            JObject data = RequestData(call);
            string shipperCode = (string)data["ShipperCode"];
            JObject account = _couriers.Account(shipperCode, (string)data["CustomerName"], (string)data["CustomerPwd"]);
            JObject number = _couriers.Next(shipperCode, (string)data["CustomerName"], (string)data["CustomerPwd"], (string)data["OrderCode"], data["Receiver"]);
            JToken receiver = data["Receiver"] ?? new JObject();
            return new JObject
            {
                ["EBusinessID"] = call.Form["EBusinessID"],
                ["Success"] = true,
                ["ResultCode"] = "100",
                ["Reason"] = "成功",
                ["Order"] = new JObject
                {
                    ["OrderCode"] = number["OrderCode"],
                    ["ShipperCode"] = shipperCode,
                    ["LogisticCode"] = number["LogisticCode"],
                    ["MarkDestination"] = (string)receiver["CityName"] + (string)receiver["ExpAreaName"],
                    ["DestinatioCode"] = (string)receiver["CityName"],
                    ["DestinatioName"] = (string)receiver["ExpAreaName"],
                    ["PackageCode"] = (string)receiver["ProvinceName"],
                    ["PackageName"] = (string)receiver["ProvinceName"] + (string)receiver["CityName"],
                    ["OriginCode"] = account["SendSite"],
                    ["OriginName"] = account["SendSite"]
                }
            }.ToString();
        }

        private string WaybillCancel(MarketCall call)
        {
            JObject data = RequestData(call);
            string shipperCode = (string)data["ShipperCode"];
            _couriers.Account(shipperCode, (string)data["CustomerName"], (string)data["CustomerPwd"]);
            _couriers.Cancel(shipperCode, (string)data["ExpNo"]);
            return new JObject
            {
                ["EBusinessID"] = call.Form["EBusinessID"],
                ["Success"] = true,
                ["ResultCode"] = "100",
                ["Reason"] = "成功"
            }.ToString();
        }

        /// <summary>
        /// A waybill's trace (KdExpressGet.ashx: LogisticCode, ShipperCode, Order "desc" for the newest step first), in kdniao's states;
        /// none for a waybill it does not hold.
        /// </summary>
        private string ExpressGet(MarketCall call)
        {
            string code = call.Form["LogisticCode"];
            JObject trace = Trace(Data, code);
            JArray steps = Steps(trace);
            if (call.Form["Order"] == "desc")
            {
                steps = new JArray(steps.Reverse());
            }
            return new JObject
            {
                ["Nu"] = code,
                ["State"] = trace == null ? "0" : (string)trace["State"],
                ["Success"] = "true",
                ["Data"] = steps
            }.ToString();
        }

        /// <summary>
        /// The kuaidi100 query (query?type=&lt;courier code&gt;&amp;postid=&lt;number&gt;): the same trace, newest step first, as
        /// {"message":"ok","nu","com","status":200,"data":[{"time","ftime","context"}]}; a number without a trace answers its message and no steps.
        /// </summary>
        private string Kuaidi100Query(MarketCall call)
        {
            string code = call.Form["postid"];
            JObject trace = Trace(Data, code);
            JArray steps = new JArray(Steps(trace).Reverse()
                .Select(s => new JObject { ["time"] = s["Time"], ["ftime"] = s["Time"], ["context"] = s["Context"] }));
            return new JObject
            {
                ["message"] = trace == null ? "快递公司参数异常：单号不存在或者已经过期" : "ok",
                ["nu"] = code,
                ["com"] = call.Form["type"],
                ["status"] = trace == null ? 201 : 200,
                ["data"] = steps
            }.ToString();
        }

        /// <summary>
        /// A waybill's trace by its number (KdExpressGetByCode.ashx: LogisticCode, ShipperCode) as {"ExpressContextResponse":[{"State","Status" (1),
        /// "ExpressContextList":[{"Time","Context"}]}]}, steps oldest first; State in the client's numbering (0 在途, 1 揽件, 2 疑难, 3 签收), which
        /// it takes as it is; an empty list for a waybill without a trace.
        /// </summary>
        private string ExpressGetByCode(MarketCall call)
        {
            JObject trace = Trace(Data, call.Form["LogisticCode"]);
            JArray answers = new JArray();
            if (trace != null)
            {
                string state = (string)trace["State"];
                answers.Add(new JObject
                {
                    ["State"] = state == "1" ? 1 : state == "3" ? 3 : state == "4" ? 2 : 0,
                    ["Status"] = 1,
                    ["ExpressContextList"] = Steps(trace)
                });
            }
            return new JObject { ["ExpressContextResponse"] = answers }.ToString();
        }

        /// <summary>
        /// The rebate vendor's query (mini/query: Kdgs the courier's pinyin, Kddh the number): {"Code":"1","Msg":{"Wuliuzhuangtai" (运输中, 已签收,
        /// 异常件; 无物流 without a trace),"Zuihouwuliu" (the newest step),"Xiangxiwuliu" (every step, newest first, joined by &lt;br&gt;),
        /// "Zuixinshijian" (the newest step's time)}}, a step written "&lt;i&gt;time&lt;/i&gt;|context".
        /// </summary>
        private string ZhuzhuQuery(MarketCall call)
        {
            JObject trace = Trace(Data, call.Form["Kddh"]);
            List<JToken> newestFirst = Steps(trace).Reverse().ToList();
            List<string> steps = newestFirst.Select(s => "<i>" + (string)s["Time"] + "</i>|" + (string)s["Context"]).ToList();
            string state = trace == null ? null : (string)trace["State"];
            return new JObject
            {
                ["Code"] = "1",
                ["Msg"] = new JObject
                {
                    ["Wuliuzhuangtai"] = trace == null ? "无物流" : state == "3" ? "已签收" : state == "4" ? "异常件" : "运输中",
                    ["Zuihouwuliu"] = steps.FirstOrDefault() ?? string.Empty,
                    ["Xiangxiwuliu"] = string.Join("<br>", steps),
                    ["Zuixinshijian"] = newestFirst.Count == 0 ? string.Empty : (string)newestFirst[0]["Time"]
                }
            }.ToString();
        }

        /// <summary>
        /// The rebate vendor's upload (mini/create: Outerid the user name, Zffs the payment kind, Kdgs the courier, Kddhs its numbers joined by
        /// commas, Appid): each number is kept in kdniao/rebates.json; {"Code":"1"}, or "0" with the reason in Msg.
        /// </summary>
        private string ZhuzhuCreate(MarketCall call)
        {
            string[] numbers = (call.Form["Kddhs"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string missing = numbers.Length == 0 ? "Kddhs" : string.IsNullOrEmpty(call.Form["Outerid"]) ? "Outerid" : null;
            if (missing != null)
            {
                return new JObject { ["Code"] = "0", ["Msg"] = missing + " is empty" }.ToString();
            }
            lock (Data.Sync)
            {
                JArray rebates = Data.Load<JArray>("kdniao", "rebates");
                foreach (string number in numbers)
                {
                    rebates.Add(new JObject { ["Outerid"] = call.Form["Outerid"], ["Zffs"] = call.Form["Zffs"], ["Kdgs"] = call.Form["Kdgs"], ["Kddh"] = number, ["Appid"] = call.Form["Appid"] });
                }
                Data.Save("kdniao", "rebates", rebates);
            }
            return new JObject { ["Code"] = "1", ["Msg"] = string.Empty }.ToString();
        }

        /// <summary>
        /// A number pushed for tracking is kept with its sender and receiver (kdniao/pushes.json).
        /// </summary>
        private string LogisticsNoPush(MarketCall call)
        {
            if (string.IsNullOrEmpty(call.Form["LogisticCode"]))
            {
                throw new MarketError("105", "LogisticCode is empty");
            }
            JObject push = new JObject();
            foreach (string key in call.Form.AllKeys)
            {
                push[key] = call.Form[key];
            }
            push["Time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            lock (Data.Sync)
            {
                JArray pushes = Data.Load<JArray>("kdniao", "pushes");
                pushes.Add(push);
                Data.Save("kdniao", "pushes", pushes);
            }
            return new JObject { ["LogisticCode"] = push["LogisticCode"] }.ToString();
        }

        /// <summary>
        /// A new member gets an EBusinessID and AppKey; a member code registered before is refused with its own pair.
        /// </summary>
        private string Register(MarketCall call)
        {
            JObject data = RequestData(call);
            string memberCode = (string)data["MemberCode"];
            if (string.IsNullOrEmpty(memberCode))
            {
                throw new MarketError("105", "MemberCode is empty");
            }
            lock (Data.Sync)
            {
                JArray members = Data.Load<JArray>("kdniao", "members");
                JObject member = members.OfType<JObject>().FirstOrDefault(m => (string)m["MemberCode"] == memberCode);
                bool known = member != null;
                if (!known)
                {
                    member = new JObject
                    {
                        ["MemberCode"] = memberCode,
                        ["Name"] = data["Name"],
                        ["Mobile"] = data["Mobile"],
                        ["EBusinessID"] = (1000000 + members.Count + 1).ToString(),
                        ["AppKey"] = Guid.NewGuid().ToString()
                    };
                    members.Add(member);
                    Data.Save("kdniao", "members", members);
                }
                return new JObject
                {
                    ["Success"] = !known,
                    ["ResultCode"] = known ? "105" : "100",
                    ["Reason"] = known ? "用户Guid已存在" : "成功",
                    ["EBusinessID"] = member["EBusinessID"],
                    ["AppKey"] = member["AppKey"]
                }.ToString();
            }
        }

        /// <summary>
        /// The caller must be a member, and DataSign must be Base64(hex MD5(RequestData + AppKey)).
        /// </summary>
        private void CheckMember(MarketCall call)
        {
            string id = call.Form["EBusinessID"];
            JObject member = Data.Load<JArray>("kdniao", "members").OfType<JObject>().FirstOrDefault(m => (string)m["EBusinessID"] == id);
            if (member == null)
            {
                throw new MarketError("101", "EBusinessID " + id + " is not a member");
            }
            using (MD5 md5 = MD5.Create())
            {
                string hex = string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes((call.Form["RequestData"] ?? string.Empty) + (string)member["AppKey"])).Select(b => b.ToString("x2")));
                if (Convert.ToBase64String(Encoding.UTF8.GetBytes(hex)) != call.Form["DataSign"])
                {
                    throw new MarketError("101", "DataSign does not match");
                }
            }
        }

        private static JObject RequestData(MarketCall call)
        {
            try
            {
                return JObject.Parse(call.Form["RequestData"] ?? string.Empty);
            }
            catch (Exception)
            {
                throw new MarketError("105", "RequestData is no JSON object");
            }
        }
    }
}
