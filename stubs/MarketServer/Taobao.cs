// Stand-in for the Taobao open platform (and the vendor's Taobao token handler): the shop set-up's seller, message and push calls, items on sale / in stock, item add / update / listing / delete and their pictures, the picture space, shop categories.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The Top.Api client stand-in posts method, session, fields and the request's parameters (snake case);
    /// the answer is {"&lt;method without taobao. and dots as _&gt;_response":{...}} or {"error_response":{code, msg, sub_code, sub_msg}}.
    /// The session is the shop's token, or (as the program sends it) the hex of the token followed by its own password.
    /// Data (taobao/): shops.json [{"user_id","nick","type":"C"|"B","session","level","user_type"}],
    /// items.json [{"num_iid","nick","title","outer_id","approve_status":"onsale"|"instock","num","price","list_time","delist_time","seller_cids","pic_url","cid",...}],
    /// sellercats.json [{"nick","cid","parent_cid","name"}], the seller's base data: picturecategories.json [{"nick","picture_category_id","picture_category_name","parent_id"}],
    /// deliverytemplates.json [{"nick","template_id","name","supports"}], aftersales.json [{"nick","after_sale_id","after_sale_name"}],
    /// subscribes.json (the seller's subscriptions of an app) [{"nick","article_code","item_code","deadline"}]; trades and logistics companies: see TaobaoTrades.cs;
    /// written by the calls: tmcusers.json, jdpusers.json, qimenusers.json, tokens.json, pictures.json (the picture space: [{"nick","picture_id","picture_category_id","title","picture_path","sizes"}]).
    /// </summary>
    public partial class Taobao : Platform
    {
        private const string P = "taobao";

        public Taobao(DataStore data) : base(data)
        {
            Handlers["taobao.user.seller.get"] = UserSellerGet;
            Handlers["taobao.fenxiao.login.user.get"] = FenxiaoLoginUserGet;
            Handlers["taobao.tmc.user.get"] = TmcUserGet;
            Handlers["taobao.tmc.user.permit"] = TmcUserPermit;
            Handlers["taobao.jushita.jdp.users.get"] = JdpUsersGet;
            Handlers["taobao.jushita.jdp.user.add"] = JdpUserAdd;
            Handlers["taobao.qimen.trade.user.add"] = QimenTradeUserAdd;
            Handlers["SaveToken"] = SaveToken;
            Handlers["GetToken"] = GetToken;
            Handlers["taobao.sellercats.list.get"] = SellercatsListGet;
            Handlers["taobao.items.onsale.get"] = call => ItemsGet(call, "onsale");
            Handlers["taobao.items.inventory.get"] = call => ItemsGet(call, "instock");
            Handlers["taobao.item.delete"] = ItemDelete;
            Handlers["taobao.item.add"] = ItemAdd;
            Handlers["taobao.item.update"] = ItemUpdate;
            Handlers["taobao.item.update.listing"] = ItemUpdateListing;
            Handlers["taobao.item.seller.get"] = ItemSellerGet;
            Handlers["taobao.item.img.upload"] = ItemImgUpload;
            Handlers["taobao.item.propimg.upload"] = ItemPropimgUpload;
            Handlers["taobao.picture.upload"] = PictureUpload;
            Handlers["taobao.picture.category.get"] = call => SellerList(call, "picturecategories", "picture_categories");
            Handlers["taobao.delivery.templates.get"] = call => SellerList(call, "deliverytemplates", "delivery_templates");
            Handlers["taobao.aftersale.get"] = call => SellerList(call, "aftersales", "after_sales");
            Handlers["taobao.vas.subscribe.get"] = VasSubscribeGet;
            AddTradeHandlers();
            AddBatchEditHandlers();
            AddCaiGouDanHandlers();
            Handlers["cainiao.reachable.batchjudge"] = ReachableBatchjudge;
            AddCainiaoHandlers();
            AddWuliuHandlers();
            AddWirelessDescHandlers();
            AddTmallProductHandlers();
        }

        /// <summary>
        /// The API method, or (the vendor's token handler) the type of the call.
        /// </summary>
        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"] ?? call.Form["type"];
        }

        /// <summary>
        /// A code "15|isv.item-not-exist" gives code 15 and that sub code; the message is msg and sub_msg.
        /// </summary>
        public override string Error(MarketCall call, string code, string message)
        {
            string[] codes = code.Split('|');
            return new JObject
            {
                ["error_response"] = new JObject
                {
                    ["code"] = codes[0],
                    ["msg"] = codes.Length > 1 ? "Remote service error" : message,
                    ["sub_code"] = codes.Length > 1 ? codes[1] : null,
                    ["sub_msg"] = message
                }
            }.ToString();
        }

        private static string Answer(MarketCall call, JObject body)
        {
            string method = MethodOf(call.Form["method"]);
            return new JObject { [method + "_response"] = body }.ToString();
        }

        private static string MethodOf(string method)
        {
            return (method.StartsWith("taobao.") ? method.Substring(7) : method).Replace('.', '_');
        }

        /// <summary>
        /// The shop whose token the session carries; refused (27, invalid session) when there is none.
        /// </summary>
        private JObject Seller(MarketCall call)
        {
            string session = call.Form["session"] ?? string.Empty;
            string decoded = FromHex(session);
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s =>
            {
                string token = (string)s["session"];
                return !string.IsNullOrEmpty(token) && (token == session || (decoded != null && decoded.StartsWith(token, StringComparison.Ordinal)));
            });
            if (shop == null)
            {
                throw new MarketError("27|invalid-sessionkey", "Invalid session");
            }
            return shop;
        }

        private static string FromHex(string text)
        {
            if (text.Length == 0 || text.Length % 2 != 0 || !text.All(Uri.IsHexDigit))
            {
                return null;
            }
            byte[] bytes = new byte[text.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(text.Substring(i * 2, 2), 16);
            }
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// The object with only the asked fields (a field "a.b" keeps a); all of it when none are asked.
        /// </summary>
        internal static JObject Fields(JObject item, string fields)
        {
            if (string.IsNullOrEmpty(fields))
            {
                return (JObject)item.DeepClone();
            }
            HashSet<string> keep = new HashSet<string>(fields.Split(',').Select(f => f.Trim().Split('.')[0]));
            JObject result = new JObject();
            // a list is asked by its element's name (sku -> skus, item_img -> item_imgs, prop_img -> prop_imgs)
            foreach (JProperty property in item.Properties().Where(p => keep.Contains(p.Name) || (p.Value is JArray && keep.Contains(p.Name.TrimEnd('s')))))
            {
                result[property.Name] = property.Value.DeepClone();
            }
            return result;
        }

        private static string Now
        {
            get { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
        }

        private string UserSellerGet(MarketCall call)
        {
            JObject shop = Seller(call);
            JObject user = new JObject
            {
                ["user_id"] = shop["user_id"],
                ["nick"] = shop["nick"],
                ["type"] = shop["type"] ?? "C",
                ["seller_credit"] = new JObject { ["level"] = shop["level"] ?? 0 }
            };
            return Answer(call, new JObject { ["user"] = Fields(user, call.Form["fields"]) });
        }

        private string FenxiaoLoginUserGet(MarketCall call)
        {
            JObject shop = Seller(call);
            return Answer(call, new JObject
            {
                ["login_user"] = new JObject { ["user_id"] = shop["user_id"], ["nick"] = shop["nick"], ["user_type"] = shop["user_type"] }
            });
        }

        private string TmcUserGet(MarketCall call)
        {
            JObject shop = Seller(call);
            JObject user = Data.Load<JArray>(P, "tmcusers").OfType<JObject>().FirstOrDefault(u => (string)u["nick"] == (string)shop["nick"]);
            return Answer(call, user == null ? new JObject() : new JObject { ["tmc_user"] = Fields(user, call.Form["fields"]) });
        }

        /// <summary>
        /// The seller gets message service (valid), with the topics asked for, or the ones it had.
        /// </summary>
        private string TmcUserPermit(MarketCall call)
        {
            JObject shop = Seller(call);
            lock (Data.Sync)
            {
                JArray users = Data.Load<JArray>(P, "tmcusers");
                JObject user = users.OfType<JObject>().FirstOrDefault(u => (string)u["nick"] == (string)shop["nick"]);
                if (user == null)
                {
                    user = new JObject { ["user_nick"] = shop["nick"], ["nick"] = shop["nick"], ["user_id"] = shop["user_id"], ["created"] = Now, ["topics"] = new JArray() };
                    users.Add(user);
                }
                if (!string.IsNullOrEmpty(call.Form["topics"]))
                {
                    user["topics"] = new JArray(call.Form["topics"].Split(','));
                }
                user["is_valid"] = true;
                user["modified"] = Now;
                Data.Save(P, "tmcusers", users);
            }
            return Answer(call, new JObject { ["is_success"] = true });
        }

        private string JdpUsersGet(MarketCall call)
        {
            JObject shop = Seller(call);
            long userId;
            string asked = long.TryParse(call.Form["user_id"], out userId) && userId > 0 ? userId.ToString() : (string)shop["user_id"];
            JArray users = new JArray(Data.Load<JArray>(P, "jdpusers").OfType<JObject>().Where(u => (string)u["user_id"] == asked));
            return Answer(call, new JObject { ["users"] = users, ["total_results"] = users.Count });
        }

        /// <summary>
        /// The seller's orders are pushed to the given database from now on (kept once per seller).
        /// </summary>
        private string JdpUserAdd(MarketCall call)
        {
            JObject shop = Seller(call);
            lock (Data.Sync)
            {
                JArray users = Data.Load<JArray>(P, "jdpusers");
                JObject user = users.OfType<JObject>().FirstOrDefault(u => (string)u["user_id"] == (string)shop["user_id"]);
                if (user == null)
                {
                    user = new JObject { ["user_id"] = shop["user_id"], ["user_nick"] = shop["nick"], ["created"] = Now };
                    users.Add(user);
                }
                user["rds_name"] = call.Form["rds_name"];
                user["history_days"] = call.Form["history_days"];
                user["modified"] = Now;
                Data.Save(P, "jdpusers", users);
            }
            return Answer(call, new JObject { ["is_success"] = true });
        }

        private string QimenTradeUserAdd(MarketCall call)
        {
            JObject shop = Seller(call);
            lock (Data.Sync)
            {
                JArray users = Data.Load<JArray>(P, "qimenusers");
                JObject user = users.OfType<JObject>().FirstOrDefault(u => (string)u["nick"] == (string)shop["nick"]);
                if (user == null)
                {
                    user = new JObject { ["nick"] = shop["nick"], ["created"] = Now };
                    users.Add(user);
                }
                user["memo"] = call.Form["memo"];
                Data.Save(P, "qimenusers", users);
            }
            return Answer(call, new JObject { ["modified"] = Now });
        }

        /// <summary>
        /// The vendor's token handler: keeps a seller's token (the values as the program sends them, encrypted) per seller and app key.
        /// </summary>
        private string SaveToken(MarketCall call)
        {
            if (string.IsNullOrEmpty(call.Form["seller_nick"]) || string.IsNullOrEmpty(call.Form["access_token"]))
            {
                return "seller_nick 或 access_token 为空";
            }
            lock (Data.Sync)
            {
                JArray tokens = Data.Load<JArray>(P, "tokens");
                JObject token = tokens.OfType<JObject>().FirstOrDefault(t => (string)t["seller_nick"] == call.Form["seller_nick"] && (string)t["appkey"] == call.Form["appkey"]);
                if (token == null)
                {
                    token = new JObject();
                    tokens.Add(token);
                }
                foreach (string key in new[] { "user_id", "seller_nick", "access_token", "refresh_token", "expiration_time", "appkey" })
                {
                    token[key] = call.Form[key];
                }
                Data.Save(P, "tokens", tokens);
            }
            return "保存成功";
        }

        /// <summary>
        /// The token kept for the seller and app key ({"token","time","seller_nick"}); empty values when none is kept.
        /// </summary>
        private string GetToken(MarketCall call)
        {
            JObject token = Data.Load<JArray>(P, "tokens").OfType<JObject>().FirstOrDefault(t => (string)t["seller_nick"] == call.Form["seller_nick"] && (string)t["appkey"] == call.Form["appkey"]);
            return new JObject
            {
                ["token"] = token == null ? string.Empty : (string)token["access_token"],
                ["time"] = token == null ? string.Empty : (string)token["expiration_time"],
                ["seller_nick"] = token == null ? string.Empty : (string)token["seller_nick"]
            }.ToString();
        }

        private string SellercatsListGet(MarketCall call)
        {
            string nick = call.Form["nick"];
            if (string.IsNullOrEmpty(nick))
            {
                throw new MarketError("40|missing-parameter:nick", "Missing required arguments:nick");
            }
            JArray cats = new JArray(Data.Load<JArray>(P, "sellercats").OfType<JObject>().Where(c => (string)c["nick"] == nick).Select(c => Fields(c, call.Form["fields"])));
            return Answer(call, new JObject { ["seller_cats"] = cats });
        }

        /// <summary>
        /// The session seller's entries of a kind (base data kept per seller nick), with the asked fields.
        /// </summary>
        private string SellerList(MarketCall call, string kind, string key)
        {
            JObject shop = Seller(call);
            JArray list = new JArray(Data.Load<JArray>(P, kind).OfType<JObject>().Where(e => (string)e["nick"] == (string)shop["nick"]).Select(e => Fields(e, call.Form["fields"])));
            return Answer(call, new JObject { [key] = list });
        }

        /// <summary>
        /// The seller's (nick) subscriptions of the app (article_code); none unless the data holds them.
        /// </summary>
        private string VasSubscribeGet(MarketCall call)
        {
            if (string.IsNullOrEmpty(call.Form["nick"]) || string.IsNullOrEmpty(call.Form["article_code"]))
            {
                throw new MarketError("40|missing-parameter", "Missing required arguments:nick,article_code");
            }
            JArray list = new JArray(Data.Load<JArray>(P, "subscribes").OfType<JObject>()
                .Where(e => (string)e["nick"] == call.Form["nick"] && (string)e["article_code"] == call.Form["article_code"]).Select(e => Fields(e, call.Form["fields"])));
            return Answer(call, new JObject { ["article_user_subscribes"] = list });
        }

        /// <summary>
        /// The seller's items of one state (approve_status), a page of them (page_no from 1, page_size up to 200, 40 when not given), with the asked fields.
        /// </summary>
        private string ItemsGet(MarketCall call, string state)
        {
            JObject shop = Seller(call);
            List<JObject> items = Data.Load<JArray>(P, "items").OfType<JObject>()
                .Where(i => (string)i["nick"] == (string)shop["nick"] && (string)i["approve_status"] == state).ToList();
            long pageNo = ParseLong(call.Form["page_no"], 1);
            long pageSize = ParseLong(call.Form["page_size"], 40);
            if (pageNo < 1 || pageSize < 1 || pageSize > 200)
            {
                throw new MarketError("41|isv.invalid-parameter", "page_no must be 1 or more and page_size 1 to 200");
            }
            JArray page = new JArray(items.Skip((int)((pageNo - 1) * pageSize)).Take((int)pageSize).Select(i => Fields(i, call.Form["fields"])));
            return Answer(call, new JObject { ["items"] = page, ["total_results"] = items.Count });
        }

        /// <summary>
        /// Removes the seller's item; one that the stand-in does not hold (any more) is refused as deleted.
        /// </summary>
        private string ItemDelete(MarketCall call)
        {
            JObject shop = Seller(call);
            string numIid = call.Form["num_iid"];
            lock (Data.Sync)
            {
                JArray items = Data.Load<JArray>(P, "items");
                JObject item = items.OfType<JObject>().FirstOrDefault(i => (string)i["num_iid"] == numIid);
                if (item == null)
                {
                    throw new MarketError("15|isv.item-is-delete:invalid-numIid", "该商品已被删除");
                }
                if ((string)item["nick"] != (string)shop["nick"])
                {
                    throw new MarketError("15|isv.invalid-permission:item-not-owner", "该商品不属于当前卖家");
                }
                item.Remove();
                Data.Save(P, "items", items);
            }
            return Answer(call, new JObject { ["item"] = new JObject { ["num_iid"] = numIid, ["created"] = Now } });
        }

        private static readonly HashSet<string> SystemParameters = new HashSet<string> { "method", "app_key", "format", "v", "sign_method", "timestamp", "session", "sign", "fields" };

        /// <summary>
        /// Adds an item for the seller with the request's parameters as its fields (title, price, num and cid are required);
        /// it gets the next num_iid, approve_status onsale unless the request says otherwise.
        /// </summary>
        private string ItemAdd(MarketCall call)
        {
            JObject shop = Seller(call);
            string[] missing = new[] { "title", "price", "num", "cid" }.Where(k => string.IsNullOrEmpty(call.Form[k])).ToArray();
            if (missing.Length > 0)
            {
                throw new MarketError("40|missing-parameter", "Missing required arguments:" + string.Join(",", missing));
            }
            decimal price;
            if (!decimal.TryParse(call.Form["price"], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out price) || price <= 0 || ParseLong(call.Form["num"], -1) < 0)
            {
                throw new MarketError("15|isv.invalid-parameter:price-num", "价格必须大于0，数量不能小于0");
            }
            JObject item;
            lock (Data.Sync)
            {
                JArray items = Data.Load<JArray>(P, "items");
                long numIid = items.OfType<JObject>().Select(i => ParseLong((string)i["num_iid"], 0)).DefaultIfEmpty(0).Max() + 1;
                item = new JObject { ["num_iid"] = numIid, ["nick"] = shop["nick"], ["approve_status"] = "onsale" };
                SetFields(item, call);
                item["num"] = ParseLong(call.Form["num"], 0);
                item["cid"] = ParseLong(call.Form["cid"], 0);
                item["created"] = item["list_time"] = item["modified"] = Now;
                items.Add(item);
                Data.Save(P, "items", items);
            }
            return Answer(call, new JObject { ["item"] = new JObject { ["num_iid"] = item["num_iid"], ["created"] = item["created"] } });
        }

        /// <summary>
        /// Writes the request's parameters into the seller's item (num_iid).
        /// </summary>
        private string ItemUpdate(MarketCall call)
        {
            JObject shop = Seller(call);
            lock (Data.Sync)
            {
                JArray items = Data.Load<JArray>(P, "items");
                JObject item = OwnItem(items, shop, call.Form["num_iid"]);
                SetFields(item, call);
                item["modified"] = Now;
                Data.Save(P, "items", items);
                return Answer(call, new JObject { ["item"] = new JObject { ["num_iid"] = item["num_iid"], ["modified"] = item["modified"] } });
            }
        }

        /// <summary>
        /// Puts the seller's item (num_iid) on sale with the quantity num.
        /// </summary>
        private string ItemUpdateListing(MarketCall call)
        {
            JObject shop = Seller(call);
            lock (Data.Sync)
            {
                JArray items = Data.Load<JArray>(P, "items");
                JObject item = OwnItem(items, shop, call.Form["num_iid"]);
                item["approve_status"] = "onsale";
                item["num"] = ParseLong(call.Form["num"], 0);
                item["list_time"] = item["modified"] = Now;
                Data.Save(P, "items", items);
                return Answer(call, new JObject { ["item"] = new JObject { ["num_iid"] = item["num_iid"], ["modified"] = item["modified"] } });
            }
        }

        /// <summary>
        /// The seller's item (num_iid) with the asked fields.
        /// </summary>
        private string ItemSellerGet(MarketCall call)
        {
            JObject shop = Seller(call);
            JObject item = OwnItem(Data.Load<JArray>(P, "items"), shop, call.Form["num_iid"]);
            return Answer(call, new JObject { ["item"] = Fields(item, call.Form["fields"]) });
        }

        /// <summary>
        /// Adds a picture (image) to the seller's item at its position; the major one becomes the item's pic_url.
        /// </summary>
        private string ItemImgUpload(MarketCall call)
        {
            JObject shop = Seller(call);
            JObject picture = SavePicture(shop, call.Form["image"], "image");
            lock (Data.Sync)
            {
                JArray items = Data.Load<JArray>(P, "items");
                JObject item = OwnItem(items, shop, call.Form["num_iid"]);
                JArray imgs = item["item_imgs"] as JArray ?? new JArray();
                JObject img = new JObject { ["id"] = picture["picture_id"], ["url"] = picture["picture_path"], ["position"] = ParseLong(call.Form["position"], imgs.Count), ["created"] = Now };
                imgs.Add(img);
                item["item_imgs"] = imgs;
                if (call.Form["is_major"] == "true")
                {
                    item["pic_url"] = img["url"];
                }
                Data.Save(P, "items", items);
                return Answer(call, new JObject { ["item_img"] = img });
            }
        }

        /// <summary>
        /// Adds the picture (image) of a sale property value (properties "pid:vid") to the seller's item.
        /// </summary>
        private string ItemPropimgUpload(MarketCall call)
        {
            JObject shop = Seller(call);
            if (string.IsNullOrEmpty(call.Form["properties"]))
            {
                throw new MarketError("40|missing-parameter", "Missing required arguments:properties");
            }
            JObject picture = SavePicture(shop, call.Form["image"], "image");
            lock (Data.Sync)
            {
                JArray items = Data.Load<JArray>(P, "items");
                JObject item = OwnItem(items, shop, call.Form["num_iid"]);
                JArray imgs = item["prop_imgs"] as JArray ?? new JArray();
                JObject img = new JObject { ["id"] = picture["picture_id"], ["url"] = picture["picture_path"], ["properties"] = call.Form["properties"], ["position"] = imgs.Count, ["created"] = Now };
                imgs.Add(img);
                item["prop_imgs"] = imgs;
                Data.Save(P, "items", items);
                return Answer(call, new JObject { ["prop_img"] = img });
            }
        }

        /// <summary>
        /// Puts a picture (img) into the seller's picture space.
        /// </summary>
        private string PictureUpload(MarketCall call)
        {
            JObject shop = Seller(call);
            JObject picture = SavePicture(shop, call.Form["img"], "img");
            picture["picture_category_id"] = ParseLong(call.Form["picture_category_id"], 0);
            picture["title"] = call.Form["image_input_title"] ?? call.Form["title"];
            lock (Data.Sync)
            {
                JArray pictures = Data.Load<JArray>(P, "pictures");
                pictures.Add(picture);
                Data.Save(P, "pictures", pictures);
            }
            return Answer(call, new JObject { ["picture"] = Fields(picture, "picture_id,picture_category_id,picture_path,title,sizes,created") });
        }

        private static void SetFields(JObject item, MarketCall call)
        {
            foreach (string key in call.Form.AllKeys.Where(k => k != null && !SystemParameters.Contains(k) && k != "num_iid"))
            {
                item[key] = call.Form[key];
            }
        }

        private static JObject OwnItem(JArray items, JObject shop, string numIid)
        {
            JObject item = items.OfType<JObject>().FirstOrDefault(i => (string)i["num_iid"] == numIid);
            if (item == null)
            {
                throw new MarketError("15|isv.item-not-exist:invalid-numIid", "该商品不存在");
            }
            if ((string)item["nick"] != (string)shop["nick"])
            {
                throw new MarketError("15|isv.invalid-permission:item-not-owner", "该商品不属于当前卖家");
            }
            return item;
        }

        /// <summary>
        /// A sent file ({"FileName","Content":base64}): its picture_id, picture_path (named after the file) and size.
        /// </summary>
        private static JObject SavePicture(JObject shop, string file, string name)
        {
            JObject sent = null;
            try
            {
                sent = string.IsNullOrEmpty(file) ? null : JObject.Parse(file);
            }
            catch (Newtonsoft.Json.JsonException)
            {
            }
            byte[] content = sent == null || sent["Content"] == null ? null : Convert.FromBase64String((string)sent["Content"]);
            if (content == null || content.Length == 0)
            {
                throw new MarketError("40|missing-parameter", "Missing required arguments:" + name);
            }
            long id = DateTime.Now.Ticks;
            string fileName = id + "_" + System.IO.Path.GetFileName((string)sent["FileName"] ?? "picture.jpg");
            return new JObject { ["nick"] = shop["nick"], ["picture_id"] = id, ["picture_path"] = "http://picture.market.stand-in/taobao/" + fileName, ["sizes"] = content.Length, ["created"] = Now };
        }

        internal static long ParseLong(string text, long fallback)
        {
            long value;
            return long.TryParse(text, out value) ? value : fallback;
        }
    }
}
