using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Autofac;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.DbEntity.ViewEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Newtonsoft.Json.Linq;
using Xunit;

// The tests share the shell's database, the program's container and the tool's CommonData: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.JdOrderPrint.Tests
{
    /// <summary>
    /// The JD shop set-up of the shell and the JD tool's order download as the shell runs them: the shell's container, database
    /// and ToolServer, the tool's registers; a JD seller whose shop, subscription and orders the marketplace stand-in holds.
    /// </summary>
    public partial class JdOrderTests
    {
        /// <summary>
        /// Two sellers; their accounts are new in each test (the shell's database is kept from test to test, and an account is saved once a platform).
        /// </summary>
        private readonly string _pin = "jd-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string _otherPin = "jd-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        private string Shops
        {
            get
            {
                return "[{\"vender_id\":8001,\"pin\":\"" + _pin + "\",\"shop_name\":\"京东测试店\",\"col_type\":0,\"access_token\":\"JD-TOKEN-8001\"},"
                    + "{\"vender_id\":8002,\"pin\":\"" + _otherPin + "\",\"shop_name\":\"别家\",\"access_token\":\"JD-TOKEN-8002\"}]";
            }
        }

        /// <summary>
        /// 添加网店 → 京东: the auth code is checked with the seller's info (shop name and type taken from it) and the subscription;
        /// a seller without a subscription gets the shell's own message, a wrong auth code the code's field error.
        /// </summary>
        [Fact]
        public void JdShopIsCheckedWithTheSellersInfoAndSubscription()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("jd", "shops", Shops);
                market.Put("jd", "subscribes", "[{\"pin\":\"" + _pin + "\",\"item_code\":\"FW_GOODS-92610-1\",\"end_date\":\"" + DateTime.Now.AddDays(30).ToString("yyyy-MM-dd HH:mm:ss") + "\"}]");
                StartShell();

                object shop = NewShopView(_pin, "JD-TOKEN-8001");
                Assert.Equal(string.Empty, CheckShop(shop));
                Assert.Equal("京东测试店", Get(shop, "ShopName"));
                Assert.Equal("SOP", Get(shop, "Remark"));
                Assert.Equal(8001L, Get(shop, "UserId"));
                Assert.True(((DateTime)Get(shop, "OrderDeadLine")) > DateTime.Now);

                Assert.StartsWith("该网店未订购", CheckShop(NewShopView(_otherPin, "JD-TOKEN-8002")));
                Assert.Equal("授权码不正确，请重新获取授权码", CheckShop(NewShopView(_pin + "x", "WRONG")));
            }
        }

        /// <summary>
        /// 添加网店 → 京东 with the copied code: the vendor's page (through the program's proxy setting) turns it into the auth code,
        /// which the view exchanges at JD's OAuth address (the tokenurl setting, moved to the stand-in) for the shop's access token.
        /// </summary>
        [Fact]
        public void JdShopViewExchangesTheCopiedCodeForTheAccessToken()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (MarketSite market = new MarketSite())
            {
                WebRequest.DefaultWebProxy = new WebProxy(Environment.GetEnvironmentVariable("MARKETSERVER_URL"));
                market.Put("jd", "shops", "[{\"vender_id\":8001,\"pin\":\"" + _pin + "\",\"shop_name\":\"京东测试店\",\"access_token\":\"JD-TOKEN-8001\",\"code\":\"CODE-8001\"}]");
                StartShell();
                Form view = (Form)Activator.CreateInstance(Assembly.Load("Renrafen.ToolBox").GetType("Renrafen.ToolBox.Business.View.Shop.ShopJDView"), true);
                try
                {
                    ((Control)view.GetType().GetField("txtAcount", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).Text = _pin;
                    ((Control)view.GetType().GetField("txtGetCode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).Text = "CODE-8001";
                    object[] args = new object[4];
                    Assert.True((bool)view.GetType().GetMethod("BaseCheck", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, args));
                    Assert.Equal("JD-TOKEN-8001", args[0]);
                    Assert.Equal(_pin, args[1]);
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                    view.Dispose();
                }
            }
        }

        /// <summary>
        /// 快递跟踪 (the detail pane's tab): the tool's express-trace call asks the kuaidi100 query address (the setting Help/ExpressFollowing's
        /// default, through the program's proxy setting) for the courier's code and the waybill, and lists the trace the courier stand-in
        /// keeps for it, newest step first.
        /// </summary>
        [Fact]
        public void ExpressTraceListsTheWaybillsStepsNewestFirst()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (MarketSite market = new MarketSite())
            {
                WebRequest.DefaultWebProxy = new WebProxy(Environment.GetEnvironmentVariable("MARKETSERVER_URL"));
                market.Put("kdniao", "traces", "[{\"LogisticCode\":\"SF100200300\",\"State\":\"2\",\"Traces\":[{\"Time\":\"2025-12-06 09:00:00\",\"Context\":\"快件已揽收\"},"
                    + "{\"Time\":\"2025-12-06 18:00:00\",\"Context\":\"快件到达杭州转运中心\"}]}]");
                StartShell();
                string message = string.Empty;
                try
                {
                    // 10: 顺丰速运 of the shell's couriers
                    IList<DeliveryDetails> steps = ObjectGetter.GetService<IOrderListService>().GetPackageDeliveryInfo("SF100200300", 10, ref message);

                    Assert.Equal("ok", message);
                    Assert.Equal(new[] { "2025-12-06 18:00:00 快件到达杭州转运中心", "2025-12-06 09:00:00 快件已揽收" }, steps.Select(s => s.time + " " + s.context).ToArray());
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                }
            }
        }

        /// <summary>
        /// 订单下载 of a shop as the shell's set-up saves it (type SOP, which the tool downloads through the FBP search, by time only):
        /// the seller's orders in the time range, stored with the tool's states (JD's waiting-for-stock-out is 待发货, waiting for the
        /// receipt 已发货, FINISHED_L 交易成功), their receiver, money and products; other sellers' orders stay out.
        /// </summary>
        [Fact]
        public void DownloadStoresTheSellersOrdersWithTheirStatesReceiverAndProducts()
        {
            using (MarketSite market = new MarketSite())
            {
                string now = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss");
                market.Put("jd", "shops", Shops);
                market.Put("jd", "orders", "["
                    + Order("5001", 8001, "WAIT_SELLER_STOCK_OUT", now, "张三", "[{\"skuId\":\"9001\",\"wareId\":\"801\",\"skuName\":\"红色T恤\",\"outerSkuId\":\"TS-R\",\"jdPrice\":\"20.00\",\"itemTotal\":\"2\"}]") + ","
                    + Order("5002", 8001, "WAIT_GOODS_RECEIVE_CONFIRM", now, "李四", "[{\"skuId\":\"9002\",\"wareId\":\"802\",\"skuName\":\"帽子\",\"jdPrice\":\"30.00\",\"itemTotal\":\"1\"}]") + ","
                    + Order("5003", 8001, "FINISHED_L", now, "王五", "[]") + ","
                    + Order("5004", 8002, "WAIT_SELLER_STOCK_OUT", now, "赵六", "[]") + "]");
                StartShell();
                Session toolDb = OpenToolDb();
                int shopId = AddShop(_pin, "JD-TOKEN-8001");

                IDownloadOfOrderDetailService download = ObjectGetter.GetService<IDownloadOfOrderDetailService>();
                DownloadMessage message = OffThread(() => download.Download(new OrderConditionEntity
                {
                    ShopId = shopId,
                    State = "WAIT_SELLER_STOCK_OUT,WAIT_GOODS_RECEIVE_CONFIRM",
                    CreateOrUpdate = "Create",
                    StartTime = DateTime.Now.AddDays(-1),
                    EndTime = DateTime.Now
                }));

                Assert.True(message.IsOk, message.ErrorMessage);
                IList<Bill_order> orders = toolDb.GetEntityListByWhere<Bill_order>("shopid={0}", shopId).OrderBy(o => o.Ordercode).ToList();
                Assert.Equal(new[] { "5001", "5002", "5003" }, orders.Select(o => o.Ordercode).ToArray());
                Assert.Equal(new[] { (int)OrderStateEnum.WAIT_SELLER_SEND_GOODS, (int)OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS, (int)OrderStateEnum.TRADE_FINISHED },
                    orders.Select(o => o.State).ToArray());
                Assert.Equal("张三", orders[0].Receivername);
                Assert.Equal(40m, orders[0].Totalfee);
                Bill_orderProduct product = toolDb.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", orders[0].Id).Single();
                Assert.Equal("红色T恤", product.Productname);
                Assert.Equal(2, product.Nums);
                Assert.Equal("TS-R", product.Skuoutercode);
            }
        }

        /// <summary>
        /// 订单列表 as the list's presenter searches it (waiting orders of all shops, the 待发货 grid's columns from the tool's first rows), and
        /// 删除订单 of the listed orders: an order and its products go, the others stay.
        /// </summary>
        [Fact]
        public void ListShowsTheWaitingOrdersWithTheirGridAndDeleteRemovesAnOrderWithItsProducts()
        {
            using (MarketSite market = new MarketSite())
            {
                string now = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss");
                market.Put("jd", "shops", Shops);
                market.Put("jd", "orders", "["
                    + Order("6001", 8001, "WAIT_SELLER_STOCK_OUT", now, "张三", "[{\"skuId\":\"9001\",\"skuName\":\"T恤\",\"jdPrice\":\"20.00\",\"itemTotal\":\"2\"}]") + ","
                    + Order("6002", 8001, "WAIT_SELLER_STOCK_OUT", now, "李四", "[]") + ","
                    + Order("6003", 8001, "WAIT_GOODS_RECEIVE_CONFIRM", now, "王五", "[]") + "]");
                StartShell();
                Session toolDb = OpenToolDb();
                int shopId = AddShop(_pin, "JD-TOKEN-8001");
                DownloadMessage message = OffThread(() => ObjectGetter.GetService<IDownloadOfOrderDetailService>().Download(new OrderConditionEntity
                {
                    ShopId = shopId, State = "WAIT_SELLER_STOCK_OUT,WAIT_GOODS_RECEIVE_CONFIRM", CreateOrUpdate = "Create",
                    StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now
                }));
                Assert.True(message.IsOk, message.ErrorMessage);

                IOrderListService list = ObjectGetter.GetService<IOrderListService>();
                OrderGridColumnAndDataEntity grid = list.GetOrderListColumnAndData(new OrderListSearchConditionEntity
                {
                    shopId = shopId, orderState = 1, printState = -1, keyWord = "", orderTimeValue = -1, unite = -1, combinationSort = "0", shipCompanyId = -1, pageNum = 1
                });
                Assert.Equal(new[] { "6001", "6002" }, grid.billOrderList.Select(o => o.Ordercode).OrderBy(c => c).ToArray());
                Assert.Equal("orderCode", grid.billGridColumnList.OrderBy(c => c.Sortindex).First().Columncode);

                Bill_order deleted = grid.billOrderList.Single(o => o.Ordercode == "6001");
                ObjectGetter.GetService<IBatchDeleteOrderService>().Delete(new List<int> { deleted.Id });
                Assert.Equal(new[] { "6002", "6003" }, toolDb.GetEntityListByWhere<Bill_order>("shopid={0}", shopId).Select(o => o.Ordercode).OrderBy(c => c).ToArray());
                Assert.Empty(toolDb.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", deleted.Id));
            }
        }

        /// <summary>
        /// 订单列表 with 单件订单 (item count 1) and the default sort: the single-item waiting orders are listed, the newest first.
        /// </summary>
        [Fact]
        public void SingleItemOrdersAreListedNewestFirst()
        {
            StartShell();
            Session toolDb = OpenToolDb();
            foreach (int i in new[] { 1, 2, 3 })
            {
                toolDb.Insert(new Bill_order { Shopid = 1, Ordercode = "720" + i, State = 1, Isdelete = 0, Nums = i == 2 ? 3 : 1, Tradetime = DateTime.Now.AddHours(i) });
            }

            OrderGridColumnAndDataEntity grid = ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(new OrderListSearchConditionEntity
            {
                shopId = 0, orderState = 1, printState = -1, keyWord = "", orderTimeValue = -1, unite = 6, combinationSort = "0", shipCompanyId = -1, pageNum = 1
            });
            Assert.Equal(new[] { "7203", "7201" }, grid.billOrderList.Select(o => o.Ordercode).ToArray());
        }

        /// <summary>
        /// 导出订单 through the tool's export presenter: an order that JD gave with masked numbers is exported with its numbers asked
        /// from JD (jingdong.order.getMobileList) when its shop is one of the setting ExportShop.
        /// </summary>
        [Fact]
        public void ExportAsksJdForTheMaskedNumbersOfTheOrders()
        {
            using (MarketSite market = new MarketSite())
            {
                string now = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss");
                market.Put("jd", "shops", Shops);
                market.Put("jd", "orders", "[" + Order("8001", 8001, "WAIT_SELLER_STOCK_OUT", now, "张三", "[{\"skuId\":\"9001\",\"skuName\":\"T恤\",\"jdPrice\":\"20.00\",\"itemTotal\":\"1\"}]")
                    .Replace("\"mobile\":\"13800000000\"", "\"mobile\":\"138****0000\",\"desenMobile\":\"138****0000\"")
                    .Replace("\"itemInfoList\"", "\"mobileList\":{\"customerPhone\":\"13812345678\",\"consMobilePhone\":\"13812345678\"},\"itemInfoList\"") + "]");
                StartShell();
                Session toolDb = OpenToolDb();
                int shopId = AddShop(_pin, "JD-TOKEN-8001");
                Session shellDb = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
                shellDb.ExecuteNonQuery("delete from sys_sysConfig where sectionGroup={0} and sectionName={1} and configKey={2}", "AppConfig", "JalreroJD", "ExportShop");
                shellDb.ExecuteNonQuery(
                    "insert into sys_sysConfig (sectionGroup, sectionName, configKey, configValue, del) values ({0}, {1}, {2}, {3}, 0)", "AppConfig", "JalreroJD", "ExportShop", _pin);
                DownloadMessage message = OffThread(() => ObjectGetter.GetService<IDownloadOfOrderDetailService>().Download(new OrderConditionEntity
                {
                    ShopId = shopId, State = "WAIT_SELLER_STOCK_OUT", CreateOrUpdate = "Create", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now
                }));
                Assert.True(message.IsOk, message.ErrorMessage);

                IExportOrderPresenter export = ObjectGetter.GetPresenter<jalrero.JdOrderPrint.IPresenter.IExportOrderPresenter>();
                export.ExportOrderIdList = toolDb.GetEntityListByWhere<Bill_order>("shopid={0}", shopId).Select(o => o.Id).ToList();
                System.Data.DataTable table = export.GetExportOrderTable();
                Assert.Equal("8001", table.Rows[0]["订单编号"]);
                Assert.Equal("13812345678", table.Rows[0]["收货人手机电话"]);
            }
        }

        /// <summary>
        /// 批量发货 through the tool's ship service: an order with its courier (the shell's 顺丰, JD's company 467) and waybill ships, the
        /// stand-in marks it shipped and the tool stores it as 已发货; an order that the platform has already shipped fails with its reason.
        /// </summary>
        [Fact]
        public void ShipMarksTheOrderShippedAtTheStandInAndInTheTool()
        {
            using (MarketSite market = new MarketSite())
            {
                string now = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss");
                market.Put("jd", "shops", Shops);
                market.Put("jd", "orders", "[" + Order("7001", 8001, "WAIT_SELLER_STOCK_OUT", now, "张三", "[]") + ","
                    + Order("7002", 8001, "WAIT_SELLER_STOCK_OUT", now, "李四", "[]") + "]");
                StartShell();
                Session toolDb = OpenToolDb();
                int shopId = AddShop(_pin, "JD-TOKEN-8001");
                DownloadMessage message = OffThread(() => ObjectGetter.GetService<IDownloadOfOrderDetailService>().Download(new OrderConditionEntity
                {
                    ShopId = shopId, State = "WAIT_SELLER_STOCK_OUT", CreateOrUpdate = "Create", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now
                }));
                Assert.True(message.IsOk, message.ErrorMessage);
                // 7002 is shipped on the platform meanwhile.
                JArray platform = JArray.Parse(market.Read("jd", "orders"));
                platform.Single(o => (string)o["orderId"] == "7002")["orderState"] = "WAIT_GOODS_RECEIVE_CONFIRM";
                market.Put("jd", "orders", platform.ToString());

                IList<Bill_order> orders = toolDb.GetEntityListByWhere<Bill_order>("shopid={0}", shopId).OrderBy(o => o.Ordercode).ToList();
                foreach (Bill_order order in orders)
                {
                    order.Logisticscompanyid = 10;
                    order.Logisticsno = "SF100" + order.Ordercode;
                }
                IBatchSendItemService ship = ObjectGetter.GetService<IBatchSendItemService>();
                List<SendItemStateEntity> states = null;
                ship.SendItemFinished += list => states = list;
                OffThread(() => { ship.SendItem(orders); while (states == null) { Thread.Sleep(50); } return states; });

                Assert.True(states.Single(st => st.orderId == orders[0].Id).Success, states.Single(st => st.orderId == orders[0].Id).Errors);
                Assert.Equal("7002订单已出库", states.Single(st => st.orderId == orders[1].Id).Errors);
                JObject shipped = JArray.Parse(market.Read("jd", "orders")).OfType<JObject>().Single(o => (string)o["orderId"] == "7001");
                Assert.Equal("WAIT_GOODS_RECEIVE_CONFIRM", (string)shipped["orderState"]);
                Assert.Equal("467", (string)shipped["logisticsId"]);
                Assert.Equal("SF1007001", (string)shipped["waybill"]);
                Assert.Equal((int)OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS, toolDb.GetEntityListByWhere<Bill_order>("ordercode={0}", "7001").Single().State);
            }
        }

        /// <summary>
        /// 批量发货 of an order JD has finished (交易成功): neither ship call fits its state, so it fails and the tool keeps it 交易成功,
        /// not 已发货.
        /// </summary>
        [Fact]
        public void ShipOfAFinishedOrderFailsAndKeepsItsState()
        {
            using (MarketSite market = new MarketSite())
            {
                string now = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss");
                market.Put("jd", "shops", Shops);
                market.Put("jd", "orders", "[" + Order("7101", 8001, "FINISHED_L", now, "张三", "[]") + "]");
                StartShell();
                Session toolDb = OpenToolDb();
                int shopId = AddShop(_pin, "JD-TOKEN-8001");
                Assert.True(OffThread(() => ObjectGetter.GetService<IDownloadOfOrderDetailService>().Download(new OrderConditionEntity
                {
                    ShopId = shopId, State = "WAIT_SELLER_STOCK_OUT,WAIT_GOODS_RECEIVE_CONFIRM", CreateOrUpdate = "Create", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now
                })).IsOk);
                Bill_order order = toolDb.GetEntityListByWhere<Bill_order>("ordercode={0}", "7101").Single();
                order.Logisticscompanyid = 10;
                order.Logisticsno = "SF1007101";

                IBatchSendItemService ship = ObjectGetter.GetService<IBatchSendItemService>();
                List<SendItemStateEntity> states = null;
                ship.SendItemFinished += list => states = list;
                OffThread(() => { ship.SendItem(new List<Bill_order> { order }); while (states == null) { Thread.Sleep(50); } return states; });

                Assert.False(states.Single().Success);
                Assert.Equal((int)OrderStateEnum.TRADE_FINISHED, toolDb.GetEntityListByWhere<Bill_order>("ordercode={0}", "7101").Single().State);
            }
        }

        /// <summary>
        /// 卖家备注 saved in the order detail goes to JD through the note presenter (the stand-in keeps it), and a later download reads
        /// the note back from JD's note query.
        /// </summary>
        [Fact]
        public void SellerNoteIsSentToJdAndReadBackByTheDownload()
        {
            using (MarketSite market = new MarketSite())
            {
                string now = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss");
                market.Put("jd", "shops", Shops);
                market.Put("jd", "orders", "[" + Order("8001", 8001, "WAIT_SELLER_STOCK_OUT", now, "张三", "[]") + "]");
                StartShell();
                Session toolDb = OpenToolDb();
                int shopId = AddShop(_pin, "JD-TOKEN-8001");
                Func<OrderConditionEntity> condition = () => new OrderConditionEntity
                {
                    ShopId = shopId, State = "WAIT_SELLER_STOCK_OUT", CreateOrUpdate = "Create", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now
                };
                Assert.True(OffThread(() => ObjectGetter.GetService<IDownloadOfOrderDetailService>().Download(condition())).IsOk);

                Bill_order order = toolDb.GetEntityListByWhere<Bill_order>("ordercode={0}", "8001").Single();
                order.Orderremark = "周五前发顺丰";
                Assert.True(OffThread(() => ObjectGetter.GetPresenter<jalrero.JdOrderPrint.IPresenter.IBatchEditSellerNotePresenter>().UploadRemark(order)));
                Assert.Equal("周五前发顺丰", (string)JArray.Parse(market.Read("jd", "orders")).Single()["venderRemark"]);

                toolDb.ExecuteNonQuery("update bill_order set orderremark='' where ordercode='8001'");
                Assert.True(OffThread(() => ObjectGetter.GetService<IDownloadOfOrderDetailService>().Download(condition())).IsOk);
                Assert.Equal("周五前发顺丰", toolDb.GetEntityListByWhere<Bill_order>("ordercode={0}", "8001").Single().Orderremark);
            }
        }

        /// <summary>
        /// 下载京东 of the same orders again: the service matches the stored products by SKU, so the order keeps one row (and its id) per product.
        /// </summary>
        [Fact]
        public void DownloadingTheSameOrderAgainKeepsOneRowPerProduct()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("jd", "shops", Shops);
                market.Put("jd", "orders", "[" + Order("7001", 8001, "WAIT_SELLER_STOCK_OUT", DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss"), "张三",
                    "[{\"skuId\":\"901\",\"wareId\":\"801\",\"skuName\":\"保温杯\",\"jdPrice\":\"20.00\",\"itemTotal\":\"2\"}]") + "]");
                StartShell();
                Session toolDb = OpenToolDb();
                int shopId = AddShop(_pin, "JD-TOKEN-8001");
                for (int i = 0; i < 2; i++)
                {
                    Assert.True(OffThread(() => ObjectGetter.GetService<IDownloadOfOrderDetailService>().Download(new OrderConditionEntity
                    {
                        ShopId = shopId, State = "WAIT_SELLER_STOCK_OUT", CreateOrUpdate = "Create", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now
                    })).IsOk);
                }
                Assert.Equal("保温杯", toolDb.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", "7001").Single().Productname);
            }
        }

        /// <summary>
        /// 拆分订单 of an order that JD splits into two orders, the second of which cannot be downloaded: the first is stored and the
        /// order itself stays, as it goes only once all its split orders are stored.
        /// </summary>
        [Fact]
        public void SplitKeepsTheOrderWhileOneOfItsSplitOrdersIsNotStored()
        {
            using (MarketSite market = new MarketSite())
            {
                string now = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss");
                market.Put("jd", "shops", Shops);
                market.Put("jd", "orders", "[" + Order("7101", 8001, "WAIT_SELLER_STOCK_OUT", now, "张三", "[]").Replace("\"itemInfoList\"", "\"childOrders\":[\"7102\",\"7103\"],\"itemInfoList\"")
                    + "," + Order("7102", 8001, "WAIT_SELLER_STOCK_OUT", now, "张三", "[]") + "]");
                StartShell();
                Session toolDb = OpenToolDb();
                int shopId = AddShop(_pin, "JD-TOKEN-8001");
                toolDb.Insert(new Bill_order { Shopid = shopId, Ordercode = "7101", State = 1 });

                OffThread(() =>
                {
                    ObjectGetter.GetPresenter<IBearkOrderSplitPresenter>().SplitProduct(new List<Bill_orderProduct> { new Bill_orderProduct { Ordercode = "7101", ShopId = shopId, SplitNums = 1, Skuonlinekey = "9001" } });
                    return 0;
                });

                Assert.Equal(new[] { "7101", "7102" }, toolDb.GetEntityListByWhere<Bill_order>("shopid={0}", shopId).Select(o => o.Ordercode).OrderBy(c => c).ToArray());
            }
        }

        /// <summary>
        /// 简称管理 → 下载商品 through the tool's short title presenter: the shop's on-sale wares of every page (JD's ware search, 20 a
        /// page) are stored by item with their titles, a ware whose code has a SKU short name takes it; the list pages them.
        /// </summary>
        [Fact]
        public void ShortTitleDownloadStoresEveryPageOfTheShopsWares()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("jd", "shops", Shops);
                market.Put("jd", "wares", "[" + string.Join(",", Enumerable.Range(1, 25).Select(i => "{\"ware_id\":" + (900 + i) + ",\"vender_id\":8001,\"title\":\"商品" + i + "\"}"))
                    + ",{\"ware_id\":990,\"vender_id\":8001,\"title\":\"下架\",\"ware_status\":\"2\"},{\"ware_id\":991,\"vender_id\":8002,\"title\":\"别家\"}]");
                StartShell();
                Session toolDb = OpenToolDb();
                int shopId = AddShop(_pin, "JD-TOKEN-8001");
                toolDb.Insert(new Bill_itemShortName { Code = "903", Itemname = "商品3", Itemshortname = "短3", Onlinekey = "ezg_sku", Shopid = shopId });

                IManageShortTitlePresenter presenter = ObjectGetter.GetPresenter<IManageShortTitlePresenter>();
                presenter.DownloadItemList(new List<int> { shopId }, "ezg_name");

                int count = 0;
                Assert.Equal(2, presenter.GetItemListCount("ezg_name", "", shopId, 20, ref count));
                Assert.Equal(25, count);
                IList<Bill_itemShortName> items = toolDb.GetEntityListByWhere<Bill_itemShortName>("onlinekey={0}", "ezg_name");
                Assert.Equal(Enumerable.Range(901, 25).Select(i => i.ToString()).ToArray(), items.Select(i => i.Code).OrderBy(c => c).ToArray());
                Assert.Equal("短3", items.Single(i => i.Code == "903").Itemshortname);
                Assert.Equal("商品7", items.Single(i => i.Code == "907").Itemname);
            }
        }

        /// <summary>
        /// 发货人管理 → 从网店下载 through the tool's download presenter: the shop's sender addresses (JD's ship address query) are stored
        /// with province, city and district named from JD's area ids and taken off the street address; a second download adds none twice.
        /// </summary>
        [Fact]
        public void SenderDownloadStoresTheShopsShipAddressesByArea()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("jd", "shops", Shops);
                market.Put("jd", "areas", "[{\"id\":1,\"name\":\"北京\",\"parentId\":0},{\"id\":72,\"name\":\"朝阳区\",\"parentId\":1},{\"id\":2799,\"name\":\"三环以内\",\"parentId\":72}]");
                market.Put("jd", "shipaddresses", "[{\"vender_id\":8001,\"id\":\"501\",\"contact\":\"张三\",\"phone\":\"13800000001\",\"zip_code\":\"100020\","
                    + "\"full_address\":\"北京朝阳区三环以内建国路1号\",\"full_area_id\":\"1,72,2799\",\"default_address_flag\":\"1\"},{\"vender_id\":8002,\"id\":\"601\",\"contact\":\"别家\",\"full_area_id\":\"1\",\"full_address\":\"北京\"}]");
                StartShell();
                Session toolDb = OpenToolDb();
                int shopId = AddShop(_pin, "JD-TOKEN-8001");

                IDownloadDeleveryByShopPresenter presenter = ObjectGetter.GetPresenter<IDownloadDeleveryByShopPresenter>();
                presenter.DownloadDelevery(shopId);
                presenter.DownloadDelevery(shopId);

                Bill_deliveryAddress address = toolDb.GetAllEntity<Bill_deliveryAddress>().Single();
                Assert.Equal(new[] { "张三", "北京", "朝阳区", "三环以内", "建国路1号", "13800000001", "501" },
                    new[] { address.Contact, address.Province, address.City, address.District, address.Streetaddress, address.Mobile, address.Addressonlinekey });
                Assert.True(address.Isdefault);
                Assert.Equal(shopId, address.Shopid);
            }
        }

        /// <summary>
        /// 偏远地区设置 and 排序 through the tool's presenters: the special address is kept in its marker row (not listed as an area), an
        /// area covered by one already chosen is refused; the sort columns and direction are kept where the order list reads them.
        /// </summary>
        [Fact]
        public void RemoteAreasAndSortAreKeptWhereTheListReadsThem()
        {
            StartShell();
            OpenToolDb();
            ObjectGetter.GetService<IToolService>().CreateRemoteArea();
            IRemoteAreaSetPresenter remote = ObjectGetter.GetPresenter<IRemoteAreaSetPresenter>();
            Assert.True(remote.CheckRepeat(new List<Bill_remoteArea> { new Bill_remoteArea { ProvinceId = "5", CityId = "0", DistrictId = "0" }, new Bill_remoteArea { ProvinceId = "5", CityId = "7", DistrictId = "0" } }));
            remote.InsertOrUpdateByKey(new List<Bill_remoteArea> { new Bill_remoteArea { ProvinceId = "5", CityId = "7", DistrictId = "0" } });
            remote.UpdateSpecialAddress("新疆,西藏");
            remote.UpdateSpecialAddress("西藏");
            Assert.Equal("7", remote.GetRemoteAreaList().Single().CityId);
            Assert.Equal("西藏", remote.GetSpecialAddress().SpecialAddress);

            IBillOrderSortSettingPresenter sort = ObjectGetter.GetPresenter<IBillOrderSortSettingPresenter>();
            sort.SaveColumns("payTime,buyerNick,", "DESC");
            IList<Bill_column> rest;
            string sortType;
            Assert.Equal(new[] { "payTime", "buyerNick" }, sort.GetColumns(out rest, out sortType).Keys.ToArray());
            Assert.Equal("DESC", sortType);
            Assert.DoesNotContain(rest, c => c.Columncode == "payTime");
            Assert.Equal("DESC", ToolServer.ConfigData.GetUserConfig("AppConfig", "JdOrderPrint", "SortType", ""));
        }

        /// <summary>
        /// 打印发货单 → 立即打印 in the delivery print dialog (grproLib writes the filled fields to Print/): an order's receiver,
        /// its products not in refund (refund state 5, closed, prints; 2, refunding, does not), its shop and the shop's sender; the order
        /// the list holds is marked printed too, so that a later express print, which saves the list's orders whole, keeps the mark.
        /// </summary>
        [Fact]
        public void DeliveryPrintWritesTheOrdersReceiverProductsAndSender()
        {
            StartShell();
            Session toolDb = OpenToolDb();
            int shopId = AddShop(_pin, "JD-TOKEN-8001");
            PrintableOrders(toolDb, shopId);
            Bill_order order = toolDb.Insert(new Bill_order { Shopid = shopId, Ordercode = "9001", Receivername = "李四", Receiverdistrict = "黄浦区", Receiverstreetaddress = "南京路2号" });
            toolDb.Insert(new Bill_orderProduct { Bill_order_id = order.Id, Productname = "保温杯", Nums = 2, Price = 20m });
            toolDb.Insert(new Bill_orderProduct { Bill_order_id = order.Id, Productname = "已退款", Nums = 1, Price = 1m, Refundstate = 5 });
            toolDb.Insert(new Bill_orderProduct { Bill_order_id = order.Id, Productname = "退款中", Nums = 1, Price = 1m, Refundstate = 2 });
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "发货单.grf"), "<Report><DetailGrid>" + string.Concat(new[] { "receiverName", "buyerAddress", "ordernos", "itemName", "shopName", "saleName", "saleAddress" }
                .Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");
            // the order as the list holds it (read whole from the database)
            IList<Bill_order> listed = new List<Bill_order> { toolDb.GetEntityByKey<Bill_order>(order.Id) };

            string text = PrintedBy(() => UseDialog<View.DeliveryPrintView>(view =>
            {
                ChoosePrinter((ComboBox)Field(Field(view, "choosePrinterAndTmpView1"), "cmbPrinter"));
                Click(view, "btnPrint_Click");
            }, () => ObjectGetter.GetPresenter<IOrdersPrintPresenter>().StartDeliveryView(listed)));

            Assert.Contains("Printer: 快递打印机", text);
            Assert.Contains("receiverName = 李四", text);
            Assert.Contains("buyerAddress = 黄浦区南京路2号", text);
            Assert.Contains("ordernos = 9001", text);
            Assert.Contains("itemName = 保温杯", text);
            Assert.Contains("itemName = 已退款", text);
            Assert.DoesNotContain("退款中", text);
            Assert.Contains("shopName = 京东 " + _pin, text);
            Assert.Contains("saleAddress = 北京北京市朝阳区 建国路88号", text);
            Assert.Equal(1, toolDb.GetEntityByKey<Bill_order>(order.Id).Isdeliveryprinted);
            Assert.Equal(1, listed[0].Isdeliveryprinted);
        }

        /// <summary>
        /// 打印提货单 through the tool's bill-of-loading presenter: the chosen orders' products are summed by name and property, printed
        /// (grproLib to Print/) with template 提货单, and the orders are marked printed.
        /// </summary>
        [Fact]
        public void BillOfLoadingSumsTheProductsPrintsThemAndMarksTheOrders()
        {
            StartShell();
            Session toolDb = OpenToolDb();
            Bill_order first = toolDb.Insert(new Bill_order { Ordercode = "9101" });
            Bill_order second = toolDb.Insert(new Bill_order { Ordercode = "9102" });
            toolDb.Insert(new Bill_orderProduct { Bill_order_id = first.Id, Productname = "保温杯", Nums = 2, Price = 20m });
            toolDb.Insert(new Bill_orderProduct { Bill_order_id = second.Id, Productname = "保温杯", Nums = 3, Price = 20m });
            toolDb.Insert(new Bill_orderProduct { Bill_order_id = second.Id, Productname = "茶叶", Nums = 1, Price = 50m });
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "提货单.grf"), "<Report><DetailGrid><Field Name=\"itemName\" DBFieldName=\"itemName\"/><Field Name=\"nums\" DBFieldName=\"nums\"/></DetailGrid></Report>");
            string printDir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(printDir);
            string[] before = Directory.GetFiles(printDir);

            IList<Bill_orderProduct> products = ObjectGetter.GetService<IBillOfLoadingService>().GetBillProdect(new List<Bill_order> { first, second });
            Assert.Equal(5, products.Single(p => p.Productname == "保温杯").Nums);
            ObjectGetter.GetPresenter<IBillOfLoadingPresenter>().Print(products, "打印机1");

            string text = File.ReadAllText(Directory.GetFiles(printDir).Except(before).Single());
            Assert.Contains("itemName = 保温杯", text);
            Assert.Contains("nums = 5", text);
            Assert.Contains("itemName = 茶叶", text);
            Assert.Equal(new[] { 1, 1 }, toolDb.GetEntityListByWhere<Bill_order>("ordercode in ('9101','9102')").Select(o => o.IsBillOfLoadingPrinted).ToArray());
        }

        /// <summary>
        /// 系统设置 → 打印设置 (PrintSetPresenter, as the tool's and the template module's registers join it): the settings it saves are the
        /// ones the express-slip print reads, and the chosen sender becomes the default.
        /// </summary>
        [Fact]
        public void PrintSettingsAreSavedAndTheChosenSenderBecomesTheDefault()
        {
            StartShell();
            // the template module's copy that the tool's classes were bound to (another test may have loaded a second one)
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(jalrero.JdOrderPrint.Presenter.PrintSetPresenter).GetConstructors().Single().GetParameters()
                .Select(p => p.ParameterType.Assembly).First(a => a.GetName().Name == "Jalrero.OrderCommon.DeliveryTmp")).Build(ObjectGetter.Container);
            Session toolDb = OpenToolDb();
            toolDb.Insert(new Bill_deliveryAddress { Contact = "张三", Isdefault = true });
            Bill_deliveryAddress second = toolDb.Insert(new Bill_deliveryAddress { Contact = "李四", Isdefault = false });
            IPrintSetPresenter presenter = ObjectGetter.GetPresenter<IPrintSetPresenter>();

            presenter.SavePrintSet(new Bill_printSet { Usemultiprinter = false, Logisticsprinters = "打印机1", Defaultlogisticsid = 4, Modifytime = DateTime.Now });
            presenter.SaveDefaultDeliver(second.Id);

            Bill_printSet saved = ObjectGetter.GetService<IPrintSetService>().GetPrintSet();
            Assert.Equal("打印机1", saved.Logisticsprinters);
            Assert.False(saved.Usemultiprinter);
            Assert.Equal(new[] { "李四" }, presenter.GetDelivers().Where(d => d.Isdefault).Select(d => d.Contact).ToArray());
        }

        private static string Order(string id, int vender, string state, string time, string receiver, string items)
        {
            return "{\"orderId\":\"" + id + "\",\"vender_id\":" + vender + ",\"orderState\":\"" + state + "\",\"orderStartTime\":\"" + time + "\",\"modified\":\"" + time
                + "\",\"pin\":\"buyer" + id + "\",\"orderTotalPrice\":\"40.00\",\"orderPayment\":\"40.00\",\"freightPrice\":\"0.00\",\"payType\":\"4-在线支付\","
                + "\"consigneeInfo\":{\"fullname\":\"" + receiver + "\",\"mobile\":\"13800000000\",\"province\":\"北京\",\"city\":\"北京市\",\"county\":\"朝阳区\",\"fullAddress\":\"北京北京市朝阳区某路1号\"},"
                + "\"itemInfoList\":" + items + "}";
        }

        /// <summary>
        /// The shell started in this test's folder with its database, and the tool's registers run into its container.
        /// </summary>
        private static void StartShell()
        {
            Directory.CreateDirectory(Path.Combine(AppConfig.CurrentDomainDirectory, "DB"));
            Assembly shell = Assembly.Load("Renrafen.ToolBox");
            ObjectGetter.Container = (IContainer)Call(shell.GetType("Renrafen.ToolBox.Program"), "BuildContainer");
            Type programPresenter = shell.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            Call(programPresenter, "SetupDatabase");
            Call(programPresenter, "InitialToolServer");
            // The JD settings that the login reads into the shell's cache.
            Type jdAppInfo = shell.GetType("Renrafen.ToolBox.Service.Cache.JDAppInfo");
            jdAppInfo.GetProperty("RequestUrl", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, AppConfig.GetConfig("AppConfig", "Jingdong", "requestUrl"), null);
            jdAppInfo.GetProperty("ItemCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, AppConfig.GetConfig("AppConfig", "Jingdong", "itemCode"), null);
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(OrderStateGetter).Assembly).Build(ObjectGetter.Container);
        }

        /// <summary>
        /// The tool's database as the tool opens it (CommonData with the tool code and its connection), its tables made by the
        /// tool's upgrade script.
        /// </summary>
        private static Session OpenToolDb()
        {
            string file = Path.Combine(Path.GetTempPath(), "jdorder-" + Guid.NewGuid().ToString("N") + ".sdf");
            Session db = new Session(DbTypeEnum.Sqlite, "Data source=" + file);
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(UpdateDbSql.GetUpdateSql());
            foreach (XmlNode sql in xDoc.SelectNodes("root/version/sql"))
            {
                db.ExecuteNonQuery(sql.InnerText.Trim());
            }
            // As ToolPresenter.OnInitialTool: the tool's tables first, then CommonData (which adds the shipped modules' tables).
            CommonData.Initial(new TestToolView { Code = "JDORDER" }, "Data source=" + file);
            return new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
        }

        /// <summary>
        /// A JD shop saved in the shell as its set-up saves it (type SOP, the auth code encrypted).
        /// </summary>
        private static int AddShop(string pin, string token)
        {
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 9;
            shop.Name = "京东 " + pin;
            shop.Username = pin;
            shop.Remark = "SOP";
            shop.Authcode = RijndaelCrypt.EncryptTo(token);
            return new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(shop).Id;
        }

        private static object NewShopView(string account, string authCode)
        {
            object shop = Activator.CreateInstance(Assembly.Load("Renrafen.ToolBox").GetType("Renrafen.ToolBox.ViewEntity.ShopViewEntity"), true);
            Set(shop, "Acount", account);
            Set(shop, "ShopName", account);
            Set(shop, "AuthCode", authCode);
            Set(shop, "SysId", 9);
            return shop;
        }

        /// <summary>
        /// The shell's JD shop service (named as the set-up view asks for it) checks the shop.
        /// </summary>
        private static string CheckShop(object shop)
        {
            Type shopService = Assembly.Load("Renrafen.ToolBox").GetType("Renrafen.ToolBox.IService.IShopService");
            object service = typeof(ObjectGetter).GetMethod("GetServiceByName").MakeGenericMethod(shopService).Invoke(null, new object[] { "ShopService_JD" });
            return OffThread(() => (string)shopService.GetMethod("CheckShop").Invoke(service, new[] { shop }));
        }

        /// <summary>
        /// Runs the job on a worker, as the tool's views do, while this thread runs its messages (the calls through ToolServer.InvokeLabel).
        /// </summary>
        private static T OffThread<T>(Func<T> job)
        {
            T result = default(T);
            Exception error = null;
            bool done = false;
            Thread worker = new Thread(() =>
            {
                try
                {
                    result = job();
                }
                catch (Exception e)
                {
                    error = e;
                }
                done = true;
            });
            worker.Start();
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done)
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
            if (error != null)
            {
                throw new InvalidOperationException(error.ToString());
            }
            return result;
        }

        private static object Get(object o, string name)
        {
            return o.GetType().GetProperty(name).GetValue(o, null);
        }

        private static void Set(object o, string name, object value)
        {
            o.GetType().GetProperty(name).SetValue(o, value, null);
        }

        private static object Call(Type type, string method)
        {
            return type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
    }

    /// <summary>
    /// The tool view the shell hands the tool (its code); the tool's own start (ToolPresenter, OrderListView) is not built yet.
    /// </summary>
    internal class TestToolView : ToolViewBase
    {
        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
        }

        public override void OpenTool()
        {
        }

        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            cancelClose = false;
        }
    }
}
