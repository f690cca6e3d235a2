// Stand-in for the couriers' e-waybill services: courier accounts (<platform>/accounts.json) and the numbers handed out (<platform>/waybills.json), shared by every courier platform.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// accounts.json: [{"ShipperCode":"YTO","CustomerName":"..","CustomerPwd":"..","SendSite":"..","Balance":100}, ...];
    /// a missing Balance is no limit. waybills.json: {"counters":{"YTO":800000000000}, "numbers":[{...}]}:
    /// the next number of a courier is its counter plus one (the first is 100000000001 when it has none).
    /// </summary>
    public class Couriers
    {
        private readonly DataStore _data;

        private readonly string _platform;

        public Couriers(DataStore data, string platform)
        {
            _data = data;
            _platform = platform;
        }

        /// <summary>
        /// The courier's account with this name (and password, where one is given); refused when there is none.
        /// </summary>
        public JObject Account(string shipperCode, string name, string password)
        {
            return Account(_data.Load<JArray>(_platform, "accounts"), shipperCode, name, password);
        }

        /// <summary>
        /// The account of a signed call: known by name, and sign = Base64(MD5(data + its CustomerPwd)).
        /// </summary>
        public JObject Signed(string shipperCode, string name, string data, string sign)
        {
            JObject account = Account(shipperCode, name, null);
            using (MD5 md5 = MD5.Create())
            {
                if (Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(data + (string)account["CustomerPwd"]))) != sign)
                {
                    throw new MarketError("S01", "the signature does not match");
                }
            }
            return account;
        }

        /// <summary>
        /// Every account of the courier under this name; refused when there is none.
        /// </summary>
        public JObject[] Accounts(string shipperCode, string name)
        {
            JObject[] accounts = _data.Load<JArray>(_platform, "accounts").OfType<JObject>()
                .Where(a => Same(a, "ShipperCode", shipperCode) && Same(a, "CustomerName", name)).ToArray();
            if (accounts.Length == 0)
            {
                throw new MarketError("105", "no " + shipperCode + " account '" + name + "'");
            }
            return accounts;
        }

        private static JObject Account(JArray accounts, string shipperCode, string name, string password)
        {
            JObject account = accounts.OfType<JObject>().FirstOrDefault(a =>
                Same(a, "ShipperCode", shipperCode) && Same(a, "CustomerName", name)
                && (string.IsNullOrEmpty(password) || Same(a, "CustomerPwd", password)));
            if (account == null)
            {
                throw new MarketError("105", "no " + shipperCode + " account '" + name + "' (or a wrong password)");
            }
            return account;
        }

        /// <summary>
        /// Hands out the courier's next number for the order, keeps it with the order and receiver, and takes one from the account's balance.
        /// The same order of the same courier gets the number it already has.
        /// </summary>
        public JObject Next(string shipperCode, string name, string password, string orderCode, JToken receiver)
        {
            lock (_data.Sync)
            {
                JArray accounts = _data.Load<JArray>(_platform, "accounts");
                JObject stored = Account(accounts, shipperCode, name, password);
                JObject waybills = _data.Load<JObject>(_platform, "waybills");
                JArray numbers = waybills["numbers"] as JArray ?? new JArray();
                JObject counters = waybills["counters"] as JObject ?? new JObject();
                JObject kept = numbers.OfType<JObject>().FirstOrDefault(n => Same(n, "ShipperCode", shipperCode)
                    && Same(n, "OrderCode", orderCode) && !(bool)(n["Cancelled"] ?? false));
                if (kept != null)
                {
                    return kept;
                }
                if (stored["Balance"] != null)
                {
                    long balance = (long)stored["Balance"];
                    if (balance <= 0)
                    {
                        throw new MarketError("106", "the balance of " + shipperCode + " account '" + stored["CustomerName"] + "' is used up");
                    }
                    stored["Balance"] = balance - 1;
                }
                long next = counters[shipperCode] == null ? 100000000001 : (long)counters[shipperCode] + 1;
                counters[shipperCode] = next;
                JObject number = new JObject
                {
                    ["ShipperCode"] = shipperCode,
                    ["LogisticCode"] = next.ToString(),
                    ["OrderCode"] = orderCode,
                    ["CustomerName"] = stored["CustomerName"],
                    ["Receiver"] = receiver,
                    ["Time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    ["Cancelled"] = false
                };
                numbers.Add(number);
                waybills["counters"] = counters;
                waybills["numbers"] = numbers;
                _data.Save(_platform, "accounts", accounts);
                _data.Save(_platform, "waybills", waybills);
                return number;
            }
        }

        /// <summary>
        /// Marks a number handed out before as cancelled; refused when it was never handed out or is cancelled already.
        /// </summary>
        public JObject Cancel(string shipperCode, string logisticCode)
        {
            return Cancel(shipperCode, "LogisticCode", logisticCode);
        }

        /// <summary>
        /// The same, for the number whose field (LogisticCode or OrderCode) has this value.
        /// </summary>
        public JObject Cancel(string shipperCode, string field, string value)
        {
            lock (_data.Sync)
            {
                JObject waybills = _data.Load<JObject>(_platform, "waybills");
                JObject number = (waybills["numbers"] as JArray ?? new JArray()).OfType<JObject>().FirstOrDefault(n =>
                    Same(n, "ShipperCode", shipperCode) && Same(n, field, value) && !(bool)(n["Cancelled"] ?? false));
                if (number == null)
                {
                    throw new MarketError("105", "no " + shipperCode + " number with " + field + " " + value + " is handed out and not cancelled");
                }
                number["Cancelled"] = true;
                _data.Save(_platform, "waybills", waybills);
                return number;
            }
        }

        private static bool Same(JObject item, string key, string value)
        {
            return string.Equals((string)item[key] ?? string.Empty, value ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }
    }
}
