using System;
using System.IO;
using System.Linq;
using jalrero.YHDOrderPrint.Common;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.DbEntity.Enum;
using jalrero.YHDOrderPrint.DbEntity.ViewEntity;
using jalrero.YHDOrderPrint.IPresenter;
using jalrero.YHDOrderPrint.IService;
using jalrero.YHDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.YHDOrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs through its start, presenters and services as its registers join them in the shell's container, over the tool database
    /// that CommonData.Initial makes with DB/yhdorder.sql, for a 1号店 shop of the shell, against the marketplace stand-in.
    /// </summary>
    public sealed class YhdDownloadTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "yhd-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();

        private class YhdToolView : ToolViewBase
        {
            public override void InitialTool(out System.Collections.Generic.IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        private static string Order(string code, string status, int minutesAgo, string applyCancel, string items)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"merchantId\":\"M1\",\"orderDetail\":{\"orderCode\":\"" + code + "\",\"orderStatus\":\"" + status + "\",\"applyCancel\":" + applyCancel +
                   ",\"orderCreateTime\":\"" + time + "\",\"updateTime\":\"" + time + "\",\"productAmount\":39.8,\"realAmount\":34.8,\"orderDeliveryFee\":5,\"orderPromotionDiscount\":3," +
                   "\"goodReceiverName\":\"张三\",\"goodReceiverMoblie\":\"13800000000\",\"goodReceiverProvince\":\"浙江省\",\"goodReceiverCity\":\"杭州市\"," +
                   "\"goodReceiverCounty\":\"西湖区\",\"goodReceiverAddress\":\"浙江省杭州市西湖区文三路100号\"},\"orderItemList\":{\"orderItem\":[" + items + "]}}";
        }

        public YhdDownloadTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new YhdToolView { Code = "YHDORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            _market.Put("yhd", "shops", "[{\"sessionKey\":\"YHD-SESSION-1\",\"merchantId\":\"M1\",\"name\":\"一号小店\"}]");
            _market.Put("yhd", "products", "[{\"merchantId\":\"M1\",\"productId\":\"11\",\"productCode\":\"BWB-1\",\"prodImg\":\"1|http://img.example/a.jpg|0,2|http://img.example/b.jpg|1\",\"prodDetailUrl\":\"http://item.example/item/K11\"}]");
            string cup = "{\"id\":501,\"productId\":11,\"productCName\":\"保温杯\",\"orderItemPrice\":24.9,\"orderItemNum\":1,\"orderItemAmount\":24.9}";
            string lid = "{\"id\":502,\"productId\":12,\"productCName\":\"杯盖\",\"orderItemPrice\":7.45,\"orderItemNum\":2,\"orderItemAmount\":14.9}";
            _market.Put("yhd", "orders", "[" + Order("Y1001", "ORDER_WAIT_SEND", 30, "0", cup + "," + lid) + "," + Order("Y1002", "ORDER_WAIT_SEND", 20, "1", cup) + "," +
                                         Order("Y1003", "ORDER_FINISH", 10, "0", cup) + "," + Order("Y1004", "ORDER_WAIT_SEND", 60 * 24 * 3, "0", cup) + "," +
                                         Order("Y1005", "ORDER_PAYED", 5, "0", lid) + "]");
        }

        private int AddShop()
        {
            Sys_shop shop = new Sys_shop { Sysid = 10, Name = "一号小店", Authcode = RijndaelCrypt.EncryptTo("YHD-SESSION-1"), OrderDeadLine = DateTime.Now.AddDays(30) };
            Session shellDb = new Session();
            shellDb.Insert(shop);
            return shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "一号小店").Id;
        }

        /// <summary>
        /// 下载订单 by update time in the last week, every status (as the list's 全部 asks it)
        /// </summary>
        private static OrderConditionEntity AllOfTheWeek(int shopId)
        {
            return new OrderConditionEntity
            {
                ShopId = shopId,
                State = "ORDER_WAIT_PAY,ORDER_PAYED,ORDER_WAIT_SEND,ORDER_ON_SENDING,ORDER_RECEIVED,ORDER_FINISH,ORDER_CANCEL,",
                StartTime = DateTime.Now.AddDays(-7),
                EndTime = DateTime.Now,
                CreateOrUpdate = DownloadTypeEnum.UpdateOrder.ToString()
            };
        }

        private static string[] Codes(OrderGridColumnAndDataEntity list)
        {
            return list.billOrderList.Select(o => o.Ordercode).ToArray();
        }

        /// <summary>
        /// The tool opens as the shell opens it (the type that derives directly from ToolViewBase, initialised and opened: its database in its
        /// folder's DB/) on its order list, whose presenter downloads the chosen shop's orders and lists them by state, keyword and order time,
        /// with the columns of the state's layout.
        /// </summary>
        [Fact]
        public void TheToolOpensOnItsOrderList_WhoseDownloadBringsTheShopsOrdersIntoItsList()
        {
            int shopId = AddShop();
            string toolDb = Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.db");
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(toolDb);
            Type start = typeof(CommonData).Assembly.GetTypes().First(t => t.BaseType == typeof(ToolViewBase));
            ToolViewBase toolView = (ToolViewBase)Activator.CreateInstance(start);
            toolView.Code = "YHDORDER";
            toolView.Caption = "1号店订单";
            System.Collections.Generic.IList<ToolBaseDataTypeEnum> baseData;
            toolView.InitialTool(out baseData);
            toolView.OpenTool();

            Assert.IsType<OrderListView>(toolView.GetCurrentDisplayView());
            Assert.Equal(toolDb, new System.Data.SQLite.SQLiteConnectionStringBuilder(CommonData.ConnString).DataSource);
            IToolPresenter presenter = ((ToolView)toolView).ToolPresenter;
            Assert.Contains(presenter.GetShop(), shop => shop.Value == shopId.ToString());
            DownloadMessage message = presenter.DownLoadOfOrderDetail(AllOfTheWeek(shopId));
            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(5, message.TotalResults);

            OrderGridColumnAndDataEntity all = presenter.GetOrderList(shopId, -1, -1, "", -1, (int)OrderSortType.OrderTime, (int)SplitType.Order);
            Assert.Equal(new[] { "Y1005", "Y1003", "Y1002", "Y1001", "Y1004" }, Codes(all));
            Assert.Equal("orderCode", all.billGridColumnList.First().Columncode);
            Assert.Equal(new[] { "Y1005", "Y1001", "Y1004" }, Codes(presenter.GetOrderList(shopId, 1, -1, "", -1, (int)OrderSortType.OrderTime, (int)SplitType.Order)));
            Assert.Equal(new[] { "Y1005", "Y1001" }, Codes(presenter.GetOrderList(0, 1, 0, "", 1, (int)OrderSortType.OrderTime, (int)SplitType.Order)));
            Assert.Equal(new[] { "Y1004" }, Codes(presenter.GetOrderList(shopId, -1, -1, "1004", -1, (int)OrderSortType.OrderTime, (int)SplitType.Order)));
            Assert.Equal(new[] { "Y1001", "Y1003" }, Codes(presenter.GetOrderList(shopId, -1, -1, "Y1003,Y1001", -1, (int)OrderSortType.PayTime, (int)SplitType.Order)).OrderBy(c => c));
            Assert.Empty(presenter.GetOrderList(shopId + 1, -1, -1, "", -1, (int)OrderSortType.OrderTime, (int)SplitType.Order).billOrderList);
        }

        /// <summary>
        /// 合并功能设置: with 自动分拣 on (the box checked, its stored value the inverse), the paid orders of one receiver are offered for merging
        /// (the refund-pending and finished ones of the same receiver not); turned off, none are; the prompt follows its own box.
        /// </summary>
        [Fact]
        public void TheMergeSettingsTurnTheMergeableOrdersOnAndOff()
        {
            int shopId = AddShop();
            IToolPresenter presenter = ObjectGetter.GetPresenter<IToolPresenter>();
            Assert.True(presenter.DownLoadOfOrderDetail(AllOfTheWeek(shopId)).IsOk);

            Assert.Equal(new[] { "Y1001", "Y1004", "Y1005" }, Codes(presenter.GetUniteOrderList(shopId)).OrderBy(c => c));
            Assert.True(presenter.IsUniteShow);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "YHDUniteShow", "YHDUniteShow", "True");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "YHDUnite", "YHDIsUnite", "True");
            Assert.False(presenter.IsUniteShow);
            Assert.Null(presenter.GetUniteOrderList(shopId));
            ToolServer.ConfigData.SetUserConfig("AppConfig", "YHDUniteShow", "YHDUniteShow", "False");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "YHDUnite", "YHDIsUnite", "False");
            Assert.Equal(3, presenter.GetUniteOrderList(shopId).billOrderList.Count);

            // 按收件人 and 按商品 list the same orders in their own order
            Assert.Equal(new[] { "Y1001", "Y1004", "Y1005" }, Codes(presenter.GetOrderList(shopId, 1, -1, "", -1, 0, (int)SplitType.Receiver)).OrderBy(c => c));
            Assert.Equal(new[] { "Y1001", "Y1004", "Y1005" }, Codes(presenter.GetOrderList(shopId, 1, -1, "", -1, 0, (int)SplitType.Product)));
        }

        /// <summary>
        /// 商品简称: the products are listed once per merchant code with their shop; a short title given to one is set on every order line
        /// of that code and kept in the short-name table; 删除 clears it on them all.
        /// </summary>
        [Fact]
        public void AShortTitleIsSetOnEveryLineOfTheProductAndKept_AndClearedAgain()
        {
            int shopId = AddShop();
            Assert.True(ObjectGetter.GetPresenter<IToolPresenter>().DownLoadOfOrderDetail(AllOfTheWeek(shopId)).IsOk);
            IManageShortTitlePresenter presenter = ObjectGetter.GetPresenter<IManageShortTitlePresenter>();
            System.Collections.Generic.Dictionary<string, string> shops;

            Bill_orderProduct cup = presenter.GetBillOrderProducts(shopId, "BWB", out shops).Single();
            Assert.Equal("保温杯", cup.Productname);
            Assert.Equal("一号小店", shops[cup.Productonlinekey]);
            presenter.Update(new Bill_orderProduct { Productname = cup.Productname, Outercode = cup.Outercode, Productonlinekey = cup.Productonlinekey, Shorttitle = "小杯" });

            Session db = new Session(DbTypeEnum.SqLite, CommonData.ConnString);
            Assert.Equal(4, db.GetEntityListByWhere<Bill_orderProduct>("outerCode={0} and shortTitle={1}", "BWB-1", "小杯").Count);
            Assert.Equal("小杯", db.GetEntityListByWhere<Bill_itemShortName>("code={0}", "BWB-1").Single().Itemshortname);
            Assert.Equal("BWB-1", presenter.GetBillOrderProducts(0, "小杯", out shops).Single().Outercode);

            presenter.Update(new Bill_orderProduct { Productname = cup.Productname, Outercode = cup.Outercode, Productonlinekey = cup.Productonlinekey, Shorttitle = "" }, true);
            Assert.Empty(db.GetEntityListByWhere<Bill_orderProduct>("shortTitle={0}", "小杯"));
            Assert.Equal("", db.GetEntityListByWhere<Bill_itemShortName>("code={0}", "BWB-1").Single().Itemshortname ?? "");
        }

        [Fact]
        public void DownloadByCreateTime_SavesTheOrdersOfTheAskedStatusInTheSpan_WithTheirItemsAndMappedState()
        {
            Sys_shop shop = new Sys_shop { Sysid = 10, Name = "一号小店", Authcode = RijndaelCrypt.EncryptTo("YHD-SESSION-1"), OrderDeadLine = DateTime.Now.AddDays(30) };
            Session shellDb = new Session();
            shellDb.Insert(shop);
            int shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "一号小店").Id;
            IDownloadBaseService download = ObjectGetter.GetService<IDownloadBaseService>();

            DownloadMessage message = download.Download(new OrderConditionEntity
            {
                ShopId = shopId,
                State = "ORDER_WAIT_SEND,",
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                CreateOrUpdate = DbEntity.Enum.DownloadTypeEnum.CreateOrder.ToString()
            });

            Assert.True(message.IsOk, message.ErrorMessage);
            Session db = new Session(DbTypeEnum.SqLite, CommonData.ConnString);
            Bill_order[] orders = db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToArray();
            Assert.Equal(new[] { "Y1001", "Y1002" }, orders.Select(o => o.Ordercode).ToArray());
            Assert.Equal(1, orders[0].State);
            Assert.Equal(5, orders[1].State); // a cancel asked for and not done: 退款中
            Assert.Equal(0, orders[1].Refundstate);
            Assert.Equal(34.8m, orders[0].Payment);
            Assert.Equal(3m, orders[0].Discountfee); // the promotion discount, with no platform or coupon discount
            Assert.Equal(shopId, orders[0].Shopid);
            Assert.Equal("文三路100号", orders[0].Receiverstreetaddress);
            Bill_orderProduct[] items = db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", orders[0].Id).OrderBy(p => p.ChildOrderCode).ToArray();
            Assert.Equal(new[] { "保温杯", "杯盖" }, items.Select(p => p.Productname).ToArray());
            Assert.Equal(new[] { 1, 2 }, items.Select(p => p.Nums).ToArray());
            Assert.Equal("BWB-1", items[0].Outercode); // from the product search: its code, main image and item key
            Assert.Equal("http://img.example/b.jpg", items[0].Photo);
            Assert.Equal("K11", items[0].Productonlinekey);
        }

        public void Dispose()
        {
            _market.Dispose();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            try
            {
                Directory.Delete(_dir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
