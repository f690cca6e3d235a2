using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using KSSDK;
using KSSDK.Request;
using KSSDK.Response;
using Newtonsoft.Json.Linq;
using Renrafen.Tests;
using Xunit;

namespace jalrero.KSOrderPrint.Tests
{
    /// <summary>
    /// The Kuaishou calls of the tool's jobs (download by status and time with a cursor, detail, seller note, delivery) as KSSDK's client
    /// sends them, against the marketplace stand-in: the client's signing and answer reading, and the platform's rules.
    /// </summary>
    public class KsOrderCallTests : IDisposable
    {
        private const string Token = "KS-TOKEN-1";
        private readonly MarketSite _site = new MarketSite();
        private readonly long _now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;

        public KsOrderCallTests()
        {
            _site.Put("ks", "shops", "[{\"openId\":\"OPEN-1\",\"sellerId\":\"9001\",\"name\":\"ks-demo\",\"access_token\":\"" + Token + "\",\"serviceEndTime\":" + (_now + 86400000L * 30) + ",\"packageName\":\"标准版\"}," +
                                      "{\"openId\":\"OPEN-2\",\"sellerId\":\"9002\",\"name\":\"other\",\"access_token\":\"KS-TOKEN-2\"}]");
            _site.Put("ks", "orders", "[" + Order("OPEN-1", "1001", "30", 60) + "," + Order("OPEN-1", "1002", "30", 30) + "," +
                                       Order("OPEN-1", "1003", "40", 20) + "," + Order("OPEN-2", "2001", "30", 10) + "]");
        }

        private string Order(string seller, string oid, string status, int minutesAgo)
        {
            string time = (_now - minutesAgo * 60000L).ToString();
            return "{\"sellerOpenId\":\"" + seller + "\",\"orderBaseInfo\":{\"oid\":\"" + oid + "\",\"status\":\"" + status + "\",\"createTime\":\"" + time +
                   "\",\"updateTime\":\"" + time + "\",\"totalFee\":\"1990\",\"buyerNick\":\"buyer-" + oid + "\"},\"orderNote\":{\"sellerNote\":[]}}";
        }

        private KSClient Client(string token)
        {
            return new KSClient("https://open.kwaixiaodian.com", "app", "secret", token, "sign");
        }

        private OpenOrderCursorListResponse List(string view, string cursor)
        {
            OpenOrderCursorListRequest request = new OpenOrderCursorListRequest();
            request.beginTime = DateTime.Now.AddHours(-2);
            request.endTime = DateTime.Now;
            request.pageSize = "1";
            request.orderViewStatus = view;
            request.cursor = cursor;
            return Client(Token).Execute(request);
        }

        [Fact]
        public void DownloadPagesTheShopsOrdersOfAStatusUntilNomore()
        {
            OpenOrderCursorListResponse first = List("3", "");
            Assert.Equal(1, first.result);
            Assert.Equal("1002", first.Data.orderList.Single().orderBaseInfo.oid);
            OpenOrderCursorListResponse second = List("3", first.Data.cursor);
            Assert.Equal("1001", second.Data.orderList.Single().orderBaseInfo.oid);
            Assert.Equal("nomore", second.Data.cursor);

            // "1" asks for every status of this shop only; another shop's order never comes
            OpenOrderCursorListRequest all = new OpenOrderCursorListRequest { beginTime = DateTime.Now.AddHours(-2), endTime = DateTime.Now, pageSize = "50", orderViewStatus = "1", cursor = "" };
            Assert.Equal(new[] { "1003", "1002", "1001" }, Client(Token).Execute(all).Data.orderList.Select(o => o.orderBaseInfo.oid).ToArray());
            // out of the time range: none
            all.beginTime = DateTime.Now.AddMinutes(-5);
            Assert.Empty(Client(Token).Execute(all).Data.orderList);
        }

        [Fact]
        public void NoteAndDeliveryChangeTheOrderAndTheDetailShowsThem()
        {
            OpenSellerOrderNoteAddResponse note = Client(Token).Execute(new OpenSellerOrderNoteAddRequest { orderId = "1001", staffId = "0", note = "加急", flag = 1 });
            Assert.Equal(1, note.result);
            OpenSellerOrderGoodsDeliverResponse sent = Client(Token).Execute(new OpenSellerOrderGoodsDeliverRequest { orderId = "1001", expressNo = "YT100200300", expressCode = "6" });
            Assert.Equal(1, sent.result);

            OpenOrderDetailResponse detail = Client(Token).Execute(new OpenOrderDetailRequest { oid = "1001" });
            Assert.Equal("40", detail.Data.orderBaseInfo.status);
            Assert.Equal("加急", detail.Data.orderNote.sellerNote.Single());
            Assert.Equal("YT100200300", detail.Data.orderLogisticsInfo.Single().expressNo);
            Assert.Contains("YT100200300", _site.Read("ks", "orders"));
        }

        [Fact]
        public void ShopSetUpReadsTheSellerAndItsServiceOrder()
        {
            Assert.Equal("9001", Client(Token).Execute(new OpenUserSellerGetRequest()).data.sellerId);
            OpenServiceMarketBuyerServiceInfoResponse service = Client(Token).Execute(new OpenServiceMarketBuyerServiceInfoRequest { buyerOpenId = "OPEN-1" });
            Assert.Equal(1, service.result);
            Assert.Equal("标准版", service.Data.packageName);
            Assert.True(service.Data.inService);
            // no service order: no data; another shop's openId: refused
            Assert.Null(Client("KS-TOKEN-2").Execute(new OpenServiceMarketBuyerServiceInfoRequest { buyerOpenId = "OPEN-2" }).Data);
            Assert.NotEqual(1, Client(Token).Execute(new OpenServiceMarketBuyerServiceInfoRequest { buyerOpenId = "OPEN-2" }).result);
        }

        [Fact]
        public void RefusedCallsAnswerTheErrorTheProgramReads()
        {
            // shipped already, or not the token's shop: refused, the order unchanged
            OpenSellerOrderGoodsDeliverResponse again = Client(Token).Execute(new OpenSellerOrderGoodsDeliverRequest { orderId = "1003", expressNo = "X1", expressCode = "6" });
            Assert.NotEqual(1, again.result);
            Assert.NotEqual(1, Client(Token).Execute(new OpenOrderDetailRequest { oid = "2001" }).result);
            Assert.Equal("30", (string)JArray.Parse(_site.Read("ks", "orders")).Single(o => (string)o["orderBaseInfo"]["oid"] == "2001")["orderBaseInfo"]["status"]);

            // an unknown token: the body holds the text on which APIKSOrderService asks for a new authorization
            OpenUserSellerGetResponse seller = Client("NO-SUCH").Execute(new OpenUserSellerGetRequest());
            Assert.NotEqual(1, seller.result);
            Assert.Contains("TOKEN过期", seller.Body);
        }

        [Fact]
        public void APostThatGetsNoAnswerComesBackWithItsError()
        {
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            closed.Stop();
            KSClient client = new KSClient("http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port, "app", "secret", Token, "sign");

            OpenSellerOrderNoteAddResponse note = client.Execute(new OpenSellerOrderNoteAddRequest { orderId = "1001", staffId = "0", note = "加急", flag = 1 });

            Assert.NotEmpty(note.error_msg);
        }

        public void Dispose()
        {
            _site.Dispose();
        }
    }
}
