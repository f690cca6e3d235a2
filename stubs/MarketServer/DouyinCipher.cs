// Stand-in for the Douyin shop open platform's receiver-data calls that the Douyin order tools (DYXDORDER, DYDDORDER) make through the JALDATRO
// client: order.batchDecrypt (the plain receiver name, phone or address of a cipher text), order.batchSensitive (its masked form) and
// order.batchEncrypt (the cipher text of a changed receiver's plain text); added to the Douyin platform's handlers, answering in its shape.
using System;
using System.Linq;
using System.Security.Cryptography;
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
    /// order.batchEncrypt takes batch_encrypt_list [{auth_id, plain_text, sensitive_type, is_support_index}] and answers
    /// {"encrypt_infos":[{auth_id, cipher_text, err_no, err_msg}]}, the index part the first 8 hex digits of the plain text's MD5; each cipher
    /// text given is kept for its order in douyin/ciphers.json [{shop_id, auth_id, cipher_text}], which the order then holds as well.
    /// </summary>
    public static class DouyinCipher
    {
        private const string P = "douyin";

        public static void AddTo(Platform douyin, DataStore data)
        {
            douyin.Handlers["order.batchDecrypt"] = call => Answer(data, call, false);
            douyin.Handlers["order.batchSensitive"] = call => Answer(data, call, true);
            douyin.Handlers["order.batchEncrypt"] = call => Encrypt(data, call);
        }

        private static JObject Shop(DataStore data, MarketCall call)
        {
            string token = call.Form["access_token"];
            JObject shop = data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(token) && (string)s["access_token"] == token);
            if (shop == null)
            {
                throw new MarketError("30001", "access_token不存在或已过期");
            }
            return shop;
        }

        private static JArray List(MarketCall call, string name)
        {
            string json = call.Form["param_json"];
            JToken list = (string.IsNullOrEmpty(json) ? new JObject() : JObject.Parse(json))[name];
            if (list != null && list.Type == JTokenType.String)
            {
                list = JArray.Parse((string)list);
            }
            if (!(list is JArray) || !list.Any())
            {
                throw new MarketError("40004", name + " 不能为空");
            }
            return (JArray)list;
        }

        private static string Encrypt(DataStore data, MarketCall call)
        {
            JObject shop = Shop(data, call);
            JArray answers = new JArray();
            lock (data.Sync)
            {
                JArray ciphers = data.Load<JArray>(P, "ciphers");
                foreach (JObject item in List(call, "batch_encrypt_list").OfType<JObject>())
                {
                    string authId = (string)item["auth_id"], plain = (string)item["plain_text"];
                    JObject answer = new JObject { ["auth_id"] = authId };
                    if (string.IsNullOrEmpty(authId) || string.IsNullOrEmpty(plain))
                    {
                        answer["cipher_text"] = string.Empty;
                        answer["err_no"] = 40004;
                        answer["err_msg"] = "auth_id 和 plain_text 不能为空";
                    }
                    else
                    {
                        string index;
                        using (MD5 md5 = MD5.Create())
                        {
                            index = string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(plain)).Take(4).Select(b => b.ToString("x2")));
                        }
                        string cipher = "#" + index + "#" + Convert.ToBase64String(Encoding.UTF8.GetBytes(plain)) + "#1#";
                        if (!ciphers.OfType<JObject>().Any(c => (string)c["shop_id"] == (string)shop["shop_id"] && (string)c["auth_id"] == authId && (string)c["cipher_text"] == cipher))
                        {
                            ciphers.Add(new JObject { ["shop_id"] = shop["shop_id"], ["auth_id"] = authId, ["cipher_text"] = cipher });
                        }
                        answer["cipher_text"] = cipher;
                        answer["err_no"] = 0;
                        answer["err_msg"] = string.Empty;
                    }
                    answers.Add(answer);
                }
                data.Save(P, "ciphers", ciphers);
            }
            return new JObject { ["err_no"] = 0, ["message"] = "success", ["data"] = new JObject { ["encrypt_infos"] = answers } }.ToString();
        }

        private static string Answer(DataStore data, MarketCall call, bool masked)
        {
            JObject shop = Shop(data, call);
            JArray infos = List(call, "cipher_infos");
            JArray orders = data.Load<JArray>(P, "orders");
            JArray ciphers = data.Load<JArray>(P, "ciphers");
            JArray answers = new JArray();
            foreach (JObject info in infos.OfType<JObject>())
            {
                string authId = (string)info["auth_id"], cipher = (string)info["cipher_text"];
                JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["order_id"] == authId && (string)o["shop_id"] == (string)shop["shop_id"]);
                bool held = !string.IsNullOrEmpty(cipher) && (order != null
                    && (cipher == (string)order["encrypt_post_receiver"] || cipher == (string)order["encrypt_post_tel"] || cipher == (string)order.SelectToken("post_addr.encrypt_detail"))
                    || ciphers.OfType<JObject>().Any(c => (string)c["shop_id"] == (string)shop["shop_id"] && (string)c["auth_id"] == authId && (string)c["cipher_text"] == cipher));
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
