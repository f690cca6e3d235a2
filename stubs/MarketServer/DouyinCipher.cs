// Stand-in for the Douyin shop open platform's receiver-data calls that the Douyin shop order tool (DYXDORDER) makes through the JALDATRO
// client: order.batchDecrypt (the plain receiver name, phone or address of a cipher text) and order.batchSensitive (its masked form);
// added to the Douyin platform's handlers, answering in its shape.
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// A cipher text is "#" + index + "#" + the Base64 of the UTF-8 plain text + "#" + version + "#" (the platform's three parts, the tool reads
    /// the first as its search index); an order holds its own in encrypt_post_receiver, encrypt_post_tel and post_addr.encrypt_detail of
    /// douyin/orders.json. Both calls take cipher_infos [{auth_id (the order id), cipher_text}] and answer
    /// {"decrypt_infos":[{auth_id, cipher_text, decrypt_text, err_no, err_msg}]}: a text the named order of the caller's shop does not hold
    /// answers that entry's error (300008 "authId 和 orderId无法完成映射"). The masked form keeps the first character and stars the rest.
    /// </summary>
    public static class DouyinCipher
    {
        private const string P = "douyin";

        public static void AddTo(Platform douyin, DataStore data)
        {
            douyin.Handlers["order.batchDecrypt"] = call => Answer(data, call, false);
            douyin.Handlers["order.batchSensitive"] = call => Answer(data, call, true);
        }

        private static string Answer(DataStore data, MarketCall call, bool masked)
        {
            string token = call.Form["access_token"];
            JObject shop = data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(token) && (string)s["access_token"] == token);
            if (shop == null)
            {
                throw new MarketError("30001", "access_token不存在或已过期");
            }
            string json = call.Form["param_json"];
            JObject p = string.IsNullOrEmpty(json) ? new JObject() : JObject.Parse(json);
            JToken infos = p["cipher_infos"];
            if (infos != null && infos.Type == JTokenType.String)
            {
                infos = JArray.Parse((string)infos);
            }
            if (!(infos is JArray) || !infos.Any())
            {
                throw new MarketError("40004", "cipher_infos 不能为空");
            }
            JArray orders = data.Load<JArray>(P, "orders");
            JArray answers = new JArray();
            foreach (JObject info in infos.OfType<JObject>())
            {
                string authId = (string)info["auth_id"], cipher = (string)info["cipher_text"];
                JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["order_id"] == authId && (string)o["shop_id"] == (string)shop["shop_id"]);
                bool held = order != null && !string.IsNullOrEmpty(cipher)
                    && (cipher == (string)order["encrypt_post_receiver"] || cipher == (string)order["encrypt_post_tel"] || cipher == (string)order.SelectToken("post_addr.encrypt_detail"));
                JObject answer = new JObject { ["auth_id"] = authId, ["cipher_text"] = cipher };
                string[] parts = held ? cipher.Split(new[] { '#' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
                if (parts.Length != 3)
                {
                    answer["decrypt_text"] = string.Empty;
                    answer["err_no"] = 300008;
                    answer["err_msg"] = "authId 和 orderId无法完成映射";
                }
                else
                {
                    string plain = Encoding.UTF8.GetString(Convert.FromBase64String(parts[1]));
                    answer["decrypt_text"] = masked && plain.Length > 1 ? plain.Substring(0, 1) + new string('*', plain.Length - 1) : plain;
                    answer["err_no"] = 0;
                    answer["err_msg"] = string.Empty;
                }
                answers.Add(answer);
            }
            return new JObject { ["err_no"] = 0, ["message"] = "success", ["data"] = new JObject { ["decrypt_infos"] = answers } }.ToString();
        }
    }
}
