using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jalrero.PELBETECOrderPrint.Common;
using jalrero.PELBETECOrderPrint.DbEntity;
using jalrero.PELBETECOrderPrint.DbEntity.ViewEntity;
using jalrero.PELBETECOrderPrint.IPresenter;
using jalrero.PELBETECOrderPrint.IService;
using jalrero.PELBETECOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.PELBETECOrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs through its start, presenter and download service as its registers join them in the shell's container, over the tool
    /// database that DB/mgjorder.sql makes, for a Mogujie shop of the shell (access token M-TOKEN-1), against the marketplace stand-in.
    /// </summary>
    public sealed class MogujieJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "mogujie-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class MogujieToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public MogujieJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new MogujieToolView { Code = "MGJORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 20;
            shop.Name = "蘑菇一号";
            shop.Authcode = RijndaelCrypt.EncryptTo("M-TOKEN-1");
            shop.W2_expires_in = DateTime.Now.AddDays(30);
            shop.R2_expires_in = DateTime.Now.AddDays(30);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "蘑菇一号").Id;
            _market.Put("mogujie", "shops", "[{\"access_token\":\"M-TOKEN-1\",\"shopId\":\"S1\",\"name\":\"蘑菇一号\"},{\"access_token\":\"M-TOKEN-2\",\"shopId\":\"S2\",\"name\":\"别家\"}]");
            _market.Put("mogujie", "orders", "[" + Order("S1", 1001, "1", 30, "") + "," + Order("S1", 1002, "0", 20, "") + "," + Order("S1", 1003, "1", 60 * 24 * 3, "") + ","
                + Order("S1", 1004, "3", 10, "FULL_REFUNDING") + "," + Order("S2", 1901, "1", 10, "") + "]");
        }

        private static string Order(string shop, long id, string status, int minutesAgo, string refund)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"shopId\":\"" + shop + "\",\"shopOrderId\":" + id + ",\"orderStatus\":\"" + status + "\",\"createdStr\":\"" + time + "\",\"payTimeStr\":\"" + time +
                   "\",\"shipTimeStr\":\"\",\"receiveTimeStr\":\"\",\"buyerName\":\"买家" + id + "\",\"buyerAccountId\":\"U" + id + "\",\"shopOrderPrice\":5980,\"shopPromotionAmount\":500," +
                   "\"buyerComment\":\"尽快发货\",\"sellerComment\":\"\",\"receiverName\":\"张三\",\"receiverMobile\":\"13800000000\",\"receiverPhone\":\"\",\"receiverProvince\":\"浙江省\"," +
                   "\"receiverCity\":\"杭州市\",\"receiverArea\":\"西湖区\",\"receiverAddress\":\"文三路100号\",\"receiverZip\":\"310000\",\"itemOrderInfos\":[" +
                   "{\"itemOrderId\":\"" + id + "1\",\"itemCode\":\"BWB-1\",\"title\":\"保温杯\",\"imgUrl\":\"\",\"skuCode\":\"771\",\"skuAttributes\":[{\"key\":\"颜色\",\"value\":\"白\"}],\"number\":\"2\",\"price\":\"1600\",\"nowPrice\":\"1490\",\"refundStatus\":\"" + refund + "\"}," +
                   "{\"itemOrderId\":\"" + id + "2\",\"itemCode\":\"\",\"title\":\"杯套\",\"imgUrl\":\"\",\"skuCode\":\"\",\"skuAttributes\":[],\"number\":\"1\",\"price\":\"3000\",\"nowPrice\":\"3000\",\"refundStatus\":\"0\"}]}";
        }

        private DownloadMessage Download(OrderConditionEntity condition)
        {
            condition.ShopId = _shopId;
            IDownloadBaseService service = ObjectGetter.GetService<IDownloadBaseService>();
            Assert.True(service.GetOrderTotalResults(condition).IsOk);
            return service.Download(condition);
        }

        /// <summary>
        /// By creation time: the asked statuses in the span, amounts from fen, the lines with their sku properties; a line in refund makes the
        /// order an after-sale one (售后订单, 5), the platform's status 3 (received) is kept as shipped (2).
        /// </summary>
        [Fact]
        public void DownloadByCreateTime_SavesTheShopsOrdersOfTheAskedStatusesInTheSpan_WithTheirLinesAndReceiver()
        {
            DownloadMessage message = Download(new OrderConditionEntity { State = "1;3", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now, CreateOrUpdate = "CreateTime" });

            Assert.True(message.IsOk, message.ErrorMessage);
            // 待发货 (1) and 已收货 (3) of this shop in the last day: 1001 and 1004; 1002 waits for payment, 1003 is older, 1901 is another shop's
            Assert.Equal(2, message.TotalResults);
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToList();
            Assert.Equal(new[] { "1001", "1004" }, orders.Select(o => o.Ordercode).ToArray());
            Bill_order order = orders[0];
            Assert.Equal(1, order.State);
            Assert.Equal(5, orders[1].State);
            Assert.Equal(2, orders[1].Refundstate);
            Assert.Equal(59.8m, order.Payment);
            Assert.Equal(59.8m, order.Totalfee);
            Assert.Equal(3, order.Nums);
            Assert.Equal("【多件】保温杯,杯套", order.Productname);
            Assert.Equal("店铺优惠:5 ", order.Coupons);
            Assert.Equal("张三", order.Receivername);
            Bill_orderProduct line = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0} and outercode={1}", order.Id, "BWB-1").Single();
            Assert.Equal(14.9m, line.Price);
            Assert.Equal("颜色:白", line.Productsellproperty);
        }

        /// <summary>
        /// By update time: the orders of the span in 24-hour windows, and the end of the last window kept for the shop.
        /// </summary>
        [Fact]
        public void DownloadByUpdateTime_SavesTheOrdersOfTheSpan_AndKeepsItsEndForTheShop()
        {
            DateTime end = DateTime.Now;
            DownloadMessage message = Download(new OrderConditionEntity { StartTime = end.AddDays(-2), EndTime = end, CreateOrUpdate = "UpdateTime" });

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(new[] { "1001", "1002", "1004" }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).OrderBy(c => c).ToArray());
            Assert.Equal(end.ToString("yyyy-MM-dd HH:mm:ss"), ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", _shopId.ToString(), ""));
        }

        [Fact]
        public void DownloadByOrderCode_SavesThatOrder_AndADownloadAgainUpdatesIt_AnUnknownCodeIsListedAsFailed()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "1002", IsCoverProperty = true }).IsOk);
            Assert.Equal(0, _db.GetEntityListByWhere<Bill_order>("1=1").Single().State);

            _market.Put("mogujie", "orders", _market.Read("mogujie", "orders").Replace("\"shopOrderId\":1002,\"orderStatus\":\"0\"", "\"shopOrderId\":1002,\"orderStatus\":\"1\""));
            DownloadMessage message = Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "1002;1901;", IsCoverProperty = true });
            Assert.Equal(1, message.TotalResults);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal(1, order.State);
            Assert.Equal(2, _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Count);
            // 1901 is another shop's: refused by the stand-in, so it is kept as a failed code
            Assert.Equal("1901;", ToolServer.ConfigData.GetUserConfig("AppConfig", "PELBETECFailCode", "PelbeTecCode", ""));
        }

        /// <summary>
        /// The tool opens as the shell opens it (the type that derives directly from ToolViewBase, initialised and opened: its database in its
        /// folder's DB/) on its order list, and the list's presenter downloads the chosen shop's orders and lists them, the shop among the
        /// Mogujie shops.
        /// </summary>
        [Fact]
        public void TheToolOpensOnItsOrderList_WhoseDownloadBringsTheShopsOrdersIntoIt()
        {
            string toolDb = Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.db");
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(toolDb);
            Type start = typeof(CommonData).Assembly.GetTypes().First(t => t.BaseType == typeof(ToolViewBase));
            ToolViewBase toolView = (ToolViewBase)Activator.CreateInstance(start);
            toolView.Code = "MGJORDER";
            toolView.Caption = "蘑菇街订单";
            IList<ToolBaseDataTypeEnum> baseData;
            toolView.InitialTool(out baseData);
            toolView.OpenTool();

            Assert.IsType<OrderListView>(toolView.GetCurrentDisplayView());
            Assert.Equal(toolDb, new System.Data.SQLite.SQLiteConnectionStringBuilder(CommonData.ConnString).DataSource);
            IToolPresenter presenter = ((ToolView)toolView).ToolPresenter;
            Assert.Contains(presenter.GetShop(), shop => shop.Value == _shopId.ToString());
            DownloadMessage message = presenter.DownLoadOfOrderDetail(new OrderConditionEntity
            {
                ShopId = _shopId, State = "0", CreateOrUpdate = "CreateTime", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now
            });
            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(1, message.TotalResults);
            Assert.Equal("1002", presenter.GetOrderList(_shopId).Single().Ordercode);
            Assert.Empty(presenter.GetOrderList(_shopId + 1));
        }

        public void Dispose()
        {
            _market.Dispose();
        }
    }
}
