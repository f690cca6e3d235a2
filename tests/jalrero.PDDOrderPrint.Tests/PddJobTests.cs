using System.Linq;
using Newtonsoft.Json.Linq;
using OBLALIA;
using OBLALIA.Request;
using OBLALIA.Response;
using Renrafen.Tests;
using Xunit;

// MARKETSERVER_URL is process-wide: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.PDDOrderPrint.Tests
{
    /// <summary>
    /// The Pinduoduo calls of the shop set-up (添加网店 → 拼多多), the order download and the ship, sent by the platform's SDK client
    /// (PDDClient) from the address the program gives it (the vendor relay) and answered by the marketplace stand-in.
    /// </summary>
    public class PddJobTests
    {
        private const string Relay = "http://relay.vendor.example/Handlers/DefaultPDDClientHandler.ashx";

        private static MarketSite Site()
        {
            MarketSite site = new MarketSite();
            site.Put("pdd", "shops", "[{\"owner_id\":\"9001\",\"owner_name\":\"小店\",\"code\":\"auth-1\",\"access_token\":\"tok-1\",\"refresh_token\":\"r-1\"}]");
            site.Put("pdd", "orders", "[" +
                "{\"owner_id\":\"9001\",\"order_sn\":\"A1\",\"order_status\":1,\"refund_status\":1,\"confirm_time\":\"2026-12-01 10:00:00\",\"updated_at\":\"2026-12-01 10:00:00\",\"receiver_name\":\"张三\",\"item_list\":[{\"goods_name\":\"杯子\",\"goods_count\":2}]}," +
                "{\"owner_id\":\"9001\",\"order_sn\":\"A2\",\"order_status\":1,\"refund_status\":4,\"confirm_time\":\"2026-12-02 10:00:00\",\"updated_at\":\"2026-12-05 10:00:00\",\"receiver_name\":\"李四\"}," +
                "{\"owner_id\":\"9001\",\"order_sn\":\"A3\",\"order_status\":2,\"refund_status\":1,\"confirm_time\":\"2026-12-03 10:00:00\",\"receiver_name\":\"王五\"}," +
                "{\"owner_id\":\"7\",\"order_sn\":\"B1\",\"order_status\":1,\"refund_status\":1,\"confirm_time\":\"2026-12-01 10:00:00\"}]");
            return site;
        }

        private static PDDClient Client(string token)
        {
            return new PDDClient(Relay, "key", "secret", token, string.Empty);
        }

        [Fact]
        public void ShopSetUpTurnsTheAuthorizationCodeIntoTheShopsToken()
        {
            using (Site())
            {
                PddPopAuthTokenCreateResponse rsp = Client(string.Empty).Execute(new PddPopAuthTokenCreateRequest { code = "auth-1" });
                Assert.Equal("tok-1", rsp.PopAuthTokenCreateResponse.Access_Token);
                Assert.Equal("小店", rsp.PopAuthTokenCreateResponse.Owner_Name);
                Assert.Equal("9001", rsp.PopAuthTokenCreateResponse.Owner_Id);

                rsp = Client(string.Empty).Execute(new PddPopAuthTokenCreateRequest { code = "wrong" });
                Assert.Null(rsp.PopAuthTokenCreateResponse);
                Assert.Equal("10019", rsp.errorResponse.error_code);
            }
        }

        [Fact]
        public void DownloadListsTheShopsOrdersOfAStatusPageByPageAndReadsOneOrdersDetail()
        {
            using (Site())
            {
                OrderListGetResponse page1 = Client("tok-1").Execute(new OrderListGetRequest { OrderStatus = 1, Page = 1, PageSize = 1 });
                Assert.Equal(2, page1.Reponse.Total_Count);
                Assert.Equal("A1", page1.Reponse.Orders.Single().Order_Sn);
                OrderListGetResponse page2 = Client("tok-1").Execute(new OrderListGetRequest { OrderStatus = 1, Page = 2, PageSize = 1 });
                Assert.Equal("A2", page2.Reponse.Orders.Single().Order_Sn);

                OrderGetResponse detail = Client("tok-1").Execute(new OrderGetRequest { OrderSN = "A1" });
                Assert.Equal("张三", detail.OrderInfoGetResponse.OrderNew.Receiver_Name);
                Assert.Equal(1, detail.OrderInfoGetResponse.OrderNew.Order_Status);

                // Another shop's order is not this token's.
                OrderGetResponse other = Client("tok-1").Execute(new OrderGetRequest { OrderSN = "B1" });
                Assert.Null(other.OrderInfoGetResponse);
                Assert.NotNull(other.errorResponse);
            }
        }

        /// <summary>
        /// The download's increment (pdd.order.number.list.increment.get): the shop's orders of a status updated within the range, a page at a time.
        /// </summary>
        [Fact]
        public void IncrementDownloadListsTheOrdersUpdatedWithinTheRangePageByPage()
        {
            using (Site())
            {
                OrderNumberListIncrementGetRequest request = new OrderNumberListIncrementGetRequest
                {
                    OrderStatus = 1, Refund_Status = 5, Page = 1, PageSize = 1,
                    Start_Updated_At = new System.DateTime(2026, 11, 30), End_Updated_At = new System.DateTime(2026, 12, 6)
                };
                OrderNumberListIncrementGetResponse page1 = Client("tok-1").Execute(request);
                Assert.Equal(2, page1.IncrementResponse.TotalCount);
                Assert.True(page1.IncrementResponse.Has_Next);
                Assert.Equal("A1", page1.IncrementResponse.OrderList.Single().Order_Sn);

                request.End_Updated_At = new System.DateTime(2026, 12, 3);
                OrderNumberListIncrementGetResponse early = Client("tok-1").Execute(request);
                Assert.Equal(1, early.IncrementResponse.TotalCount);
                Assert.False(early.IncrementResponse.Has_Next);
            }
        }

        [Fact]
        public void ShipSendsTheWaybillAndTheStandInMarksTheOrderShipped()
        {
            using (MarketSite site = Site())
            {
                SendGoodResponse rsp = Client("tok-1").Execute(new SendGoodRequest { OrderSn = "A1", LogisticsId = "115", TrackingNumber = "YT100" });
                Assert.Equal("true", rsp.Response.Is_Success.ToLower());

                JObject order = JArray.Parse(site.Read("pdd", "orders")).OfType<JObject>().Single(o => (string)o["order_sn"] == "A1");
                Assert.Equal("2", (string)order["order_status"]);
                Assert.Equal("YT100", (string)order["tracking_number"]);
                Assert.Equal("115", (string)order["logistics_id"]);
            }
        }

        /// <summary>
        /// The platform's ship rules: a shipped order, an order in after-sale and a missing waybill number are refused in its error shape,
        /// which the client merges into error_msg; nothing changes.
        /// </summary>
        [Theory]
        [InlineData("A3", "YT1", "52101")]
        [InlineData("A2", "YT1", "52102")]
        [InlineData("A1", "", "10000")]
        public void ShipIsRefusedForShippedOrRefundingOrdersAndAnEmptyWaybill(string orderSn, string waybill, string code)
        {
            using (MarketSite site = Site())
            {
                string before = site.Read("pdd", "orders");
                SendGoodResponse rsp = Client("tok-1").Execute(new SendGoodRequest { OrderSn = orderSn, LogisticsId = "115", TrackingNumber = waybill });
                Assert.Null(rsp.Response);
                Assert.Equal(code, rsp.errorResponse.error_code);
                Assert.False(string.IsNullOrEmpty(rsp.errorResponse.error_msg));
                Assert.Equal(before, site.Read("pdd", "orders"));
            }
        }
    }
}
