// Stand-in for the Amazon marketplace web service (MWS): the seller's orders by time and status with a next token, an order and its items, the products by ASIN, and the order-fulfilment (ship) and invoice-confirmation feeds with their processing reports.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The MWS client stand-ins POST Action, SellerId (feeds: Merchant), AWSAccessKeyId, Timestamp, Version, SignatureMethod HmacSHA256,
    /// SignatureVersion 2 and Signature with the call's parameters (lists as Name.Item.n) in the form; a feed's parameters come in the query
    /// and its XML in the body. Answers are &lt;ActionResponse&gt;&lt;ActionResult&gt;...; a refusal is &lt;ErrorResponse&gt;&lt;Error&gt;
    /// &lt;Type/&gt;&lt;Code/&gt;&lt;Message/&gt;&lt;/Error&gt;&lt;RequestID/&gt;&lt;/ErrorResponse&gt;.
    /// Data (amazon/): shops.json [{"sellerId","accessKey","secretKey","name"}], orders.json [{"sellerId", then the order as MWS lists it:
    /// "AmazonOrderId","PurchaseDate","LastUpdateDate","OrderStatus" (Pending, Unshipped, PartiallyShipped, Shipped, InvoiceUnconfirmed,
    /// Canceled),"FulfillmentChannel","ShipServiceLevel","PaymentMethod" (COD, CVS, Other),"BuyerName","BuyerEmail","OrderTotal":{"CurrencyCode",
    /// "Amount"},"ShippingAddress":{"Name","AddressLine1","City","County","StateOrRegion","PostalCode","Phone"},"OrderItems":[{"ASIN","SellerSKU",
    /// "OrderItemId","Title","QuantityOrdered","ItemPrice":{..},"ShippingPrice":{..},"InvoiceData":{..}}]}], products.json [{"ASIN",
    /// "ProductTypeName","Title","Publisher","ListPrice":{"Amount","CurrencyCode"}}]; the feeds it took go to feeds.json.
    /// </summary>
    public class Amazon : Platform
    {
        private const string P = "amazon";

        private const int PageSize = 100;

        public Amazon(DataStore data) : base(data)
        {
            Handlers["ListOrders"] = ListOrders;
            Handlers["ListOrdersByNextToken"] = ListOrdersByNextToken;
            Handlers["GetOrder"] = GetOrder;
            Handlers["ListOrderItems"] = ListOrderItems;
            Handlers["GetMatchingProduct"] = GetMatchingProduct;
            Handlers["SubmitFeed"] = SubmitFeed;
            Handlers["GetFeedSubmissionList"] = GetFeedSubmissionList;
            Handlers["GetFeedSubmissionResult"] = GetFeedSubmissionResult;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["Action"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new XElement("ErrorResponse",
                new XElement("Error", new XElement("Type", "Sender"), new XElement("Code", code), new XElement("Message", message)),
                new XElement("RequestID", Guid.NewGuid().ToString())).ToString();
        }

        private static string Answer(MarketCall call, params object[] result)
        {
            string action = call.Form["Action"];
            return new XElement(action + "Response", new XElement(action + "Result", result),
                new XElement("ResponseMetadata", new XElement("RequestId", Guid.NewGuid().ToString()))).ToString();
        }

        /// <summary>
        /// The seller of the call: its id must be a shop's, the access key that shop's, and the signature (version 2 over POST, host, path and
        /// the sorted parameters) made with that shop's secret key.
        /// </summary>
        private JObject Seller(MarketCall call)
        {
            string sellerId = call.Form["SellerId"] ?? call.Form["Merchant"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => (string)s["sellerId"] == sellerId);
            if (shop == null)
            {
                throw new MarketError("InvalidParameterValue", "Invalid seller id: " + sellerId);
            }
            if ((string)shop["accessKey"] != call.Form["AWSAccessKeyId"])
            {
                throw new MarketError("InvalidAccessKeyId", "The AWS Access Key Id you provided does not exist in our records.");
            }
            string canonical = string.Join("&", call.Form.AllKeys.Where(k => k != null && k != "Signature").OrderBy(k => k, StringComparer.Ordinal)
                .Select(k => Escape(k) + "=" + Escape(call.Form[k])));
            string toSign = "POST\n" + (call.Host ?? string.Empty).ToLowerInvariant() + "\n/" + P + "/" + call.Path + "\n" + canonical;
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes((string)shop["secretKey"] ?? string.Empty)))
            {
                if (Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(toSign))) != call.Form["Signature"])
                {
                    throw new MarketError("SignatureDoesNotMatch", "The request signature we calculated does not match the signature you provided. Check your AWS Secret Access Key and signing method.");
                }
            }
            return shop;
        }

        private static string Escape(string value)
        {
            var sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value ?? string.Empty))
            {
                char c = (char)b;
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '~')
                {
                    sb.Append(c);
                }
                else
                {
                    sb.Append('%').Append(b.ToString("X2"));
                }
            }
            return sb.ToString();
        }

        /// <summary>The values of a list parameter (Name.Item.1, Name.Item.2, ...).</summary>
        private static List<string> List(MarketCall call, string head)
        {
            var values = new List<string>();
            for (int n = 1; call.Form[head + n] != null; n++)
            {
                values.Add(call.Form[head + n]);
            }
            return values;
        }

        /// <summary>A time of the data (the JSON reader takes an ISO time as a date) in UTC.</summary>
        private static DateTime TimeOf(JObject order, string name)
        {
            JToken value = order[name];
            if (value != null && value.Type == JTokenType.Date)
            {
                return ((DateTime)value).ToUniversalTime();
            }
            return DateTime.Parse((string)value ?? "2000-01-01T00:00:00Z", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }

        private List<JObject> OrdersOf(JObject shop)
        {
            return Data.Load<JArray>(P, "orders").OfType<JObject>().Where(o => (string)o["sellerId"] == (string)shop["sellerId"]).ToList();
        }

        /// <summary>
        /// The order as MWS lists it: its fields as elements, without the seller and the items.
        /// </summary>
        private static XElement OrderXml(JObject order)
        {
            return Xml("Order", new JObject(order.Properties().Where(p => p.Name != "sellerId" && p.Name != "OrderItems" && p.Name != "Shipment")));
        }

        private static XElement Xml(string name, JToken token)
        {
            JObject obj = token as JObject;
            if (obj == null)
            {
                return new XElement(name, token.Type == JTokenType.Date ? ((DateTime)token).ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture) : (string)token);
            }
            return new XElement(name, obj.Properties().Select(p => p.Value is JArray
                ? new XElement(p.Name, ((JArray)p.Value).Select(i => Xml(p.Name.TrimEnd('s'), i)))
                : Xml(p.Name, p.Value)));
        }

        /// <summary>
        /// The seller's orders created (or, with LastUpdatedAfter, changed) in the asked span, of the asked statuses (every one when none is
        /// asked), oldest first, a page of 100 with a NextToken for the rest.
        /// </summary>
        private string ListOrders(MarketCall call)
        {
            JObject shop = Seller(call);
            bool byUpdate = call.Form["LastUpdatedAfter"] != null;
            var query = new JObject
            {
                ["field"] = byUpdate ? "LastUpdateDate" : "PurchaseDate",
                ["after"] = call.Form[byUpdate ? "LastUpdatedAfter" : "CreatedAfter"],
                ["before"] = call.Form[byUpdate ? "LastUpdatedBefore" : "CreatedBefore"],
                ["statuses"] = new JArray(List(call, "OrderStatus.Status.").ToArray()),
                ["skip"] = 0
            };
            if (string.IsNullOrEmpty((string)query["after"]))
            {
                throw new MarketError("InvalidParameterValue", "Either CreatedAfter or LastUpdatedAfter must be given.");
            }
            return Page(call, shop, query);
        }

        private string ListOrdersByNextToken(MarketCall call)
        {
            JObject shop = Seller(call);
            JObject query;
            try
            {
                query = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(call.Form["NextToken"] ?? string.Empty)));
            }
            catch (FormatException)
            {
                throw new MarketError("InvalidParameterValue", "Invalid NextToken.");
            }
            return Page(call, shop, query);
        }

        private string Page(MarketCall call, JObject shop, JObject query)
        {
            string field = (string)query["field"];
            DateTime after = DateTime.Parse((string)query["after"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            DateTime? before = string.IsNullOrEmpty((string)query["before"]) ? (DateTime?)null
                : DateTime.Parse((string)query["before"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            List<string> statuses = query["statuses"].Values<string>().ToList();
            List<JObject> found = OrdersOf(shop)
                .Where(o => TimeOf(o, field) >= after && (before == null || TimeOf(o, field) <= before))
                .Where(o => statuses.Count == 0 || statuses.Contains((string)o["OrderStatus"]))
                .OrderBy(o => TimeOf(o, field)).ToList();
            int skip = (int)query["skip"];
            var result = new List<object> { new XElement("Orders", found.Skip(skip).Take(PageSize).Select(OrderXml)) };
            if (found.Count > skip + PageSize)
            {
                query["skip"] = skip + PageSize;
                result.Insert(0, new XElement("NextToken", Convert.ToBase64String(Encoding.UTF8.GetBytes(query.ToString()))));
            }
            return Answer(call, result.ToArray());
        }

        private string GetOrder(MarketCall call)
        {
            JObject shop = Seller(call);
            List<string> ids = List(call, "AmazonOrderId.Id.");
            return Answer(call, new XElement("Orders", OrdersOf(shop).Where(o => ids.Contains((string)o["AmazonOrderId"])).Select(OrderXml)));
        }

        private string ListOrderItems(MarketCall call)
        {
            JObject shop = Seller(call);
            string id = call.Form["AmazonOrderId"];
            JObject order = OrdersOf(shop).FirstOrDefault(o => (string)o["AmazonOrderId"] == id);
            if (order == null)
            {
                throw new MarketError("InvalidParameterValue", "Invalid AmazonOrderId: " + id);
            }
            return Answer(call, new XElement("AmazonOrderId", id),
                new XElement("OrderItems", (order["OrderItems"] as JArray ?? new JArray()).Select(i => Xml("OrderItem", i))));
        }

        private string GetMatchingProduct(MarketCall call)
        {
            Seller(call);
            JArray products = Data.Load<JArray>(P, "products");
            var results = new List<XElement>();
            foreach (string asin in List(call, "ASINList.ASIN."))
            {
                JObject product = products.OfType<JObject>().FirstOrDefault(p => (string)p["ASIN"] == asin);
                results.Add(product == null
                    ? new XElement("GetMatchingProductResult", new XAttribute("ASIN", asin), new XAttribute("status", "ClientError"),
                        new XElement("Error", new XElement("Code", "InvalidParameterValue"), new XElement("Message", "Invalid ASIN: " + asin)))
                    : new XElement("GetMatchingProductResult", new XAttribute("ASIN", asin), new XAttribute("status", "Success"),
                        new XElement("Product", new XElement("AttributeSets", Xml("ItemAttributes", new JObject(product.Properties().Where(p => p.Name != "ASIN")))))));
            }
            return new XElement("GetMatchingProductResponse", results, new XElement("ResponseMetadata", new XElement("RequestId", Guid.NewGuid().ToString()))).ToString();
        }

        /// <summary>
        /// A feed is processed as it comes: each OrderFulfillment message ships its order (an Unshipped or PartiallyShipped order of the seller
        /// becomes Shipped, with the carrier and tracking number), each InvoiceConfirmation message confirms its order's invoice (an
        /// InvoiceUnconfirmed order becomes Shipped); any other order is an error of the processing report.
        /// </summary>
        private string SubmitFeed(MarketCall call)
        {
            JObject shop = Seller(call);
            string feedType = call.Form["FeedType"];
            XDocument feed;
            try
            {
                feed = XDocument.Parse(call.Body ?? string.Empty);
            }
            catch (System.Xml.XmlException ex)
            {
                throw new MarketError("InvalidFeedContent", ex.Message);
            }
            var results = new List<XElement>();
            int processed = 0;
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                foreach (XElement message in feed.Descendants().Where(e => e.Name.LocalName == "Message"))
                {
                    XElement body = message.Elements().FirstOrDefault(e => e.Name.LocalName == "OrderFulfillment" || e.Name.LocalName == "InvoiceConfirmation");
                    if (body == null)
                    {
                        continue;
                    }
                    processed++;
                    string id = Value(body, "AmazonOrderID");
                    JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["sellerId"] == (string)shop["sellerId"] && (string)o["AmazonOrderId"] == id);
                    string status = order == null ? null : (string)order["OrderStatus"];
                    bool ship = body.Name.LocalName == "OrderFulfillment";
                    if (order == null || (ship ? status != "Unshipped" && status != "PartiallyShipped" : status != "InvoiceUnconfirmed"))
                    {
                        results.Add(new XElement("Result", new XElement("MessageID", Value(message, "MessageID")), new XElement("ResultCode", "Error"),
                            new XElement("ResultMessageCode", "25"), new XElement("ResultDescription", order == null ? "Order " + id + " not found." : "Order " + id + " is " + status + "."),
                            new XElement("AdditionalInfo", new XElement("AmazonOrderID", id))));
                        continue;
                    }
                    order["OrderStatus"] = "Shipped";
                    order["LastUpdateDate"] = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
                    if (ship)
                    {
                        order["Shipment"] = new JObject
                        {
                            ["CarrierName"] = Value(body, "CarrierName") ?? Value(body, "CarrierCode"),
                            ["ShippingMethod"] = Value(body, "ShippingMethod"),
                            ["ShipperTrackingNumber"] = Value(body, "ShipperTrackingNumber"),
                            ["FulfillmentDate"] = Value(body, "FulfillmentDate")
                        };
                    }
                    else
                    {
                        order["InvoiceConfirmed"] = true;
                    }
                }
                Data.Save(P, "orders", orders);
                string feedId = DateTime.UtcNow.Ticks.ToString(CultureInfo.InvariantCulture);
                XElement report = new XElement("AmazonEnvelope", new XElement("Header", new XElement("DocumentVersion", "1.02"), new XElement("MerchantIdentifier", shop["sellerId"])),
                    new XElement("MessageType", "ProcessingReport"),
                    new XElement("Message", new XElement("MessageID", 1), new XElement("ProcessingReport",
                        new XElement("DocumentTransactionID", feedId), new XElement("StatusCode", "Complete"),
                        new XElement("ProcessingSummary", new XElement("MessagesProcessed", processed), new XElement("MessagesSuccessful", processed - results.Count),
                            new XElement("MessagesWithError", results.Count), new XElement("MessagesWithWarning", 0)), results)));
                string submitted = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
                JArray feeds = Data.Load<JArray>(P, "feeds");
                feeds.Add(new JObject { ["FeedSubmissionId"] = feedId, ["sellerId"] = shop["sellerId"], ["FeedType"] = feedType, ["SubmittedDate"] = submitted, ["report"] = report.ToString() });
                Data.Save(P, "feeds", feeds);
                return Answer(call, Info(feedId, feedType, submitted));
            }
        }

        private static string Value(XElement parent, string name)
        {
            XElement e = parent.Descendants().FirstOrDefault(x => x.Name.LocalName == name);
            return e == null ? null : e.Value;
        }

        private static XElement Info(string id, string type, string submitted)
        {
            return new XElement("FeedSubmissionInfo", new XElement("FeedSubmissionId", id), new XElement("FeedType", type),
                new XElement("SubmittedDate", submitted), new XElement("FeedProcessingStatus", "_DONE_"));
        }

        private List<JObject> FeedsOf(JObject shop, List<string> ids)
        {
            return Data.Load<JArray>(P, "feeds").OfType<JObject>()
                .Where(f => (string)f["sellerId"] == (string)shop["sellerId"] && (ids.Count == 0 || ids.Contains((string)f["FeedSubmissionId"]))).ToList();
        }

        private string GetFeedSubmissionList(MarketCall call)
        {
            JObject shop = Seller(call);
            return Answer(call, new XElement("HasNext", "false"),
                FeedsOf(shop, List(call, "FeedSubmissionIdList.Id.")).Select(f => Info((string)f["FeedSubmissionId"], (string)f["FeedType"], (string)f["SubmittedDate"])));
        }

        /// <summary>The feed's processing report itself, as the answer's body.</summary>
        private string GetFeedSubmissionResult(MarketCall call)
        {
            JObject shop = Seller(call);
            JObject feed = FeedsOf(shop, new List<string> { call.Form["FeedSubmissionId"] ?? string.Empty }).FirstOrDefault();
            if (feed == null)
            {
                throw new MarketError("FeedProcessingResultNotReady", "Feed Submission Result is not ready for Feed " + call.Form["FeedSubmissionId"]);
            }
            return (string)feed["report"];
        }
    }
}
