// Stand-in for the SMS gateway that the shell's SMS service (SmsSdk's client) calls: accounts and their balance, sending, the send history, free texts, templates.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// Form posts with a "method" value. Accounts are sms/users.json ([{account, totalCount, leftCount, sendCount, serviceStatus, isGet, buyTime}]);
    /// every text sent is kept in sms/messages.json with its receiver and text, templates in sms/templates.json.
    /// Answers are JSON: the called member's fields with "status" {"status_code":"0"}, or the status with its code and reason for a refusal.
    /// </summary>
    public class Sms : Platform
    {
        public Sms(DataStore data) : base(data)
        {
            Handlers["SmsUser"] = User;
            Handlers["ZTSmsNumSend"] = Send;
            Handlers["ZTSendRecord"] = Records;
            Handlers["FreeToReceiveSms"] = FreeTexts;
            Handlers["SmsBuyRecord"] = BuyRecord;
            Handlers["ZyTemplateUpdate"] = TemplateUpdate;
            Handlers["ZyTempOrSignQuery"] = TemplateQuery;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject(Status(code, message)).ToString();
        }

        private static JProperty Status(string code, string message)
        {
            return new JProperty("status", new JObject(new JProperty("status_code", code), new JProperty("status_reason", message)));
        }

        /// <summary>
        /// A successful answer: its fields and the status 0.
        /// </summary>
        private static string Ok(JObject answer)
        {
            answer.Add(Status("0", string.Empty));
            return answer.ToString();
        }

        private JObject Account(JArray users, string account)
        {
            JObject user = users.OfType<JObject>().FirstOrDefault(u => (string)u["account"] == account);
            if (user == null)
            {
                throw new MarketError("001", "发送信息的手机号不存在");
            }
            return user;
        }

        private static JObject UserAnswer(JObject user)
        {
            return new JObject(new JProperty("smsUser", new JObject(
                new JProperty("account", (string)user["account"]),
                new JProperty("totalCount", ((int?)user["totalCount"] ?? 0).ToString()),
                new JProperty("leftCount", ((int?)user["leftCount"] ?? 0).ToString()),
                new JProperty("sendCount", ((int?)user["sendCount"] ?? 0).ToString()),
                new JProperty("serviceStatus", (string)user["serviceStatus"] ?? "正常"),
                new JProperty("isGet", (string)user["isGet"] ?? "false"))));
        }

        /// <summary>
        /// The account's balance; an account whose service is off answers the status 002 with its state.
        /// </summary>
        private string User(MarketCall call)
        {
            lock (Data.Sync)
            {
                JObject user = Account(Data.Load<JArray>("sms", "users"), call.Form["account"]);
                if ((string)user["serviceStatus"] == "用户服务未启用")
                {
                    throw new MarketError("002", "用户服务未启用");
                }
                return Ok(UserAnswer(user));
            }
        }

        /// <summary>
        /// One text to each receiver (mobile: one number or several joined by ','); each costs one text per 70 characters of the content.
        /// </summary>
        private string Send(MarketCall call)
        {
            string content = call.Form["content"] ?? string.Empty;
            string[] mobiles = (call.Form["mobile"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(m => m.Trim()).ToArray();
            if (mobiles.Length == 0 || content.Length == 0)
            {
                throw new MarketError("003", "手机号或短信内容为空");
            }
            lock (Data.Sync)
            {
                JArray users = Data.Load<JArray>("sms", "users");
                JObject user = Account(users, call.Form["account"]);
                int cost = mobiles.Length * ((content.Length + 69) / 70);
                int left = (int?)user["leftCount"] ?? 0;
                if (left < cost)
                {
                    throw new MarketError("004", "短信余额不足");
                }
                JArray messages = Data.Load<JArray>("sms", "messages");
                foreach (string mobile in mobiles)
                {
                    messages.Add(new JObject(
                        new JProperty("account", (string)user["account"]),
                        new JProperty("batchNo", call.Form["batchNo"] ?? string.Empty),
                        new JProperty("mobile", mobile),
                        new JProperty("content", content),
                        new JProperty("cTemp", call.Form["cTemp"] ?? string.Empty),
                        new JProperty("pTemp", call.Form["pTemp"] ?? string.Empty),
                        new JProperty("productId", call.Form["productId"] ?? string.Empty),
                        new JProperty("modifyTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                        new JProperty("state", true),
                        new JProperty("errorMsg", string.Empty)));
                }
                user["leftCount"] = left - cost;
                user["sendCount"] = ((int?)user["sendCount"] ?? 0) + cost;
                Data.Save("sms", "messages", messages);
                Data.Save("sms", "users", users);
                return Ok(new JObject(new JProperty("smsSendMsg", new JArray(mobiles.Select(m => new JObject(new JProperty("success", "true"), new JProperty("msg", "")))))));
            }
        }

        /// <summary>
        /// The program's template types by number (the send history's pTemp filter) and the name its texts carry.
        /// </summary>
        private static readonly string[] TemplateTypes = { "", "催付短信", "发货短信", "好评短信", "营销短信", "延迟发货短信", "指定号码发送", "下单提醒" };

        /// <summary>
        /// Days back of the send history's period (queryDate 0, 1, 2, 3; a day yyyy-MM-dd, as the home page asks, is the texts since that day).
        /// </summary>
        private static readonly int[] Periods = { 3, 7, 15, 30 };

        /// <summary>
        /// The account's texts, newest first, filtered by state (status 0: failed ones), batch, period (queryDate), receiver, template type
        /// (pTemp, its name or number) and product; paged.
        /// </summary>
        private string Records(MarketCall call)
        {
            int page = Math.Max(1, ToInt(call.Form["currentPage"], 1));
            int size = Math.Max(1, ToInt(call.Form["pageSize"], 20));
            lock (Data.Sync)
            {
                Account(Data.Load<JArray>("sms", "users"), call.Form["account"]);
                var records = Data.Load<JArray>("sms", "messages").OfType<JObject>()
                    .Where(m => (string)m["account"] == call.Form["account"])
                    .Where(m => Matches(call.Form["batchNo"], (string)m["batchNo"]) && Matches(call.Form["mobile"], (string)m["mobile"])
                                && Matches(call.Form["cTemp"], (string)m["cTemp"]) && Matches(TypeName(call.Form["pTemp"]), (string)m["pTemp"])
                                && Matches(call.Form["productId"], (string)m["productId"]) && (call.Form["status"] != "0" || !(bool)m["state"])
                                && DateTime.Parse((string)m["modifyTime"], CultureInfo.InvariantCulture) >= Since(call.Form["queryDate"]))
                    .Reverse().ToList();
                JArray pageRecords = new JArray(records.Skip((page - 1) * size).Take(size).Select(m => new JObject(
                    new JProperty("mobile", m["mobile"]), new JProperty("content", m["content"]), new JProperty("modifyTime", m["modifyTime"]),
                    new JProperty("state", m["state"]), new JProperty("errorMsg", m["errorMsg"]), new JProperty("productId", m["productId"]),
                    new JProperty("cTemp", m["cTemp"]), new JProperty("pTemp", m["pTemp"]), new JProperty("batchNo", m["batchNo"]))));
                return Ok(new JObject(new JProperty("sendRecordItem", new JObject(
                    new JProperty("totalCount", records.Count.ToString()),
                    new JProperty("totalPage", ((records.Count + size - 1) / size).ToString()),
                    new JProperty("sendRecords", pageRecords)))));
            }
        }

        /// <summary>
        /// count free texts, once an account: a second claim answers isGet "已领取".
        /// </summary>
        private string FreeTexts(MarketCall call)
        {
            lock (Data.Sync)
            {
                JArray users = Data.Load<JArray>("sms", "users");
                JObject user = Account(users, call.Form["account"]);
                if ((string)user["isGet"] == "true")
                {
                    JObject claimed = UserAnswer(user);
                    claimed["smsUser"]["isGet"] = "已领取";
                    return Ok(claimed);
                }
                int count = ToInt(call.Form["count"], 0);
                user["totalCount"] = ((int?)user["totalCount"] ?? 0) + count;
                user["leftCount"] = ((int?)user["leftCount"] ?? 0) + count;
                user["isGet"] = "true";
                Data.Save("sms", "users", users);
                return Ok(UserAnswer(user));
            }
        }

        /// <summary>
        /// The account's last purchase: code 1 and its time (buyTime), code 0 when it has none.
        /// </summary>
        private string BuyRecord(MarketCall call)
        {
            lock (Data.Sync)
            {
                JObject user = Account(Data.Load<JArray>("sms", "users"), call.Form["smsUserName"]);
                string buyTime = (string)user["buyTime"];
                return Ok(new JObject(new JProperty("code", string.IsNullOrEmpty(buyTime) ? "0" : "1"), new JProperty("modifytime", buyTime ?? string.Empty)));
            }
        }

        /// <summary>
        /// A template handed in for approval: kept with the next id and the state 2 (in review); the answer carries its id.
        /// </summary>
        private string TemplateUpdate(MarketCall call)
        {
            string context = call.Form["templateContext"];
            if (string.IsNullOrEmpty(context))
            {
                throw new MarketError("005", "模板内容为空");
            }
            lock (Data.Sync)
            {
                Account(Data.Load<JArray>("sms", "users"), call.Form["smsUserName"]);
                JArray templates = Data.Load<JArray>("sms", "templates");
                int id = templates.OfType<JObject>().Select(t => (int?)t["Id"] ?? 0).DefaultIfEmpty(0).Max() + 1;
                templates.Add(new JObject(new JProperty("Id", id), new JProperty("account", call.Form["smsUserName"]),
                    new JProperty("productId", call.Form["templateProductId"] ?? string.Empty), new JProperty("smsType", call.Form["smsType"] ?? string.Empty),
                    new JProperty("Content", context), new JProperty("Status", "2"), new JProperty("Desc", string.Empty)));
                Data.Save("sms", "templates", templates);
                return Ok(new JObject(new JProperty("Id", id.ToString(CultureInfo.InvariantCulture))));
            }
        }

        /// <summary>
        /// A template's (or signature's) state as kept in sms/templates.json (Status: 1 passed, 2 or 3 in review, 4 or 5 refused with Desc the reason,
        /// -1 gone); the data's Status is changed by hand to pass or refuse it.
        /// </summary>
        private string TemplateQuery(MarketCall call)
        {
            lock (Data.Sync)
            {
                JObject template = Data.Load<JArray>("sms", "templates").OfType<JObject>()
                    .FirstOrDefault(t => ((string)t["Id"]) == call.Form["templateId"] && (string)t["account"] == call.Form["smsUserName"]);
                if (template == null)
                {
                    throw new MarketError("006", "模板不存在");
                }
                return Ok(new JObject(new JProperty("Id", (string)template["Id"]), new JProperty("Content", template["Content"]),
                    new JProperty("Status", (string)template["Status"]), new JProperty("Desc", template["Desc"])));
            }
        }

        private static string TypeName(string pTemp)
        {
            int number;
            if (int.TryParse(pTemp, out number))
            {
                return number > 0 && number < TemplateTypes.Length ? TemplateTypes[number] : null;
            }
            return pTemp;
        }

        private static DateTime Since(string queryDate)
        {
            int period;
            DateTime day;
            if (DateTime.TryParseExact(queryDate, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out day))
            {
                return day;
            }
            return int.TryParse(queryDate, out period) && period >= 0 && period < Periods.Length ? DateTime.Today.AddDays(-Periods[period]) : DateTime.MinValue;
        }

        private static bool Matches(string filter, string value)
        {
            return string.IsNullOrEmpty(filter) || filter == value;
        }

        private static int ToInt(string value, int fallback)
        {
            int result;
            return int.TryParse(value, out result) ? result : fallback;
        }
    }
}
