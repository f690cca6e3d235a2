using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jalrero.TalvoVia.Common;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.DbEntity.ViewEntity;
using jalrero.TalvoVia.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.TalvoVia.Tests
{
    /// <summary>
    /// The tool's download job through its service as its registers join it in the shell's container, over the tool database that
    /// DB/flworder.sql makes, for a Fanli shop of the shell (user key F-KEY-1), against the marketplace stand-in.
    /// </summary>
    public sealed class FanliJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "fanli-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class FanliToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public FanliJobTests()
        {
            foreach (string dbFile in new[] { AppConfig.SqlServerCeDataSource, Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "toolboxdata.sdf") })
            {
                if (File.Exists(dbFile))
                {
                    File.Delete(dbFile);
                }
            }
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new FanliToolView { Code = "FLWORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 34;
            shop.Name = "返利一号";
            shop.Appkey = "F-KEY-1";
            shop.Appsecret = RijndaelCrypt.EncryptTo("F-SECRET-1");
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "返利一号").Id;
            _market.Put("fanli", "shops", "[{\"userKey\":\"F-KEY-1\",\"userEncryptKey\":\"F-SECRET-1\",\"name\":\"返利一号\"},{\"userKey\":\"F-KEY-2\",\"userEncryptKey\":\"F-SECRET-2\",\"name\":\"别家\"}]");
            _market.Put("fanli", "orders", "[" + Order("F-KEY-1", "F001", 5, 30) + "," + Order("F-KEY-1", "F002", 0, 20) + "," + Order("F-KEY-1", "F003", 5, 60 * 24 * 3) + ","
                + Order("F-KEY-1", "F004", 25, 10) + "," + Order("F-KEY-2", "F901", 5, 10) + "]");
        }

        private static string Order(string shop, string code, int status, int minutesAgo)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"userKey\":\"" + shop + "\",\"orderCode\":\"" + code + "\",\"orderStatus\":" + status + ",\"orderTime\":\"" + time + "\",\"paySuccessTime\":\"" + time +
                   "\",\"orderPayment\":\"29.90\",\"expressFee\":\"5.00\",\"couponAmount\":\"0\",\"buyerId\":\"买家" + code + "\",\"orderRemark\":\"尽快发货\",\"sellerRemark\":\"\"," +
                   "\"receiverName\":\"张三\",\"receiverMoblie\":\"13800000000\",\"receiverProvince\":\"浙江省\",\"receiverCity\":\"杭州市\",\"receiverDistrict\":\"西湖区\"," +
                   "\"receiverAddress\":\"文三路100号\",\"receiverPostCode\":\"310000\"," +
                   "\"orderItems\":[{\"skuId\":\"771\",\"skuName\":\"白;500ml\",\"productCode\":\"BWB-1\",\"productName\":\"保温杯\",\"originPrice\":12.45,\"payAmount\":24.9,\"quantity\":2}]}";
        }

        private DownloadMessage Download(OrderConditionEntity condition)
        {
            condition.ShopId = _shopId;
            IDownloadBaseService service = ObjectGetter.GetService<IDownloadBaseService>();
            Assert.True(service.GetOrderTotalResults(condition).IsOk);
            return service.Download(condition);
        }

        [Fact]
        public void DownloadByCreateTime_SavesTheShopsOrdersOfTheAskedStatusesInTheSpan_WithTheirLinesAndReceiver()
        {
            DownloadMessage message = Download(new OrderConditionEntity { State = "5;25", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now, CreateOrUpdate = "Create", IsCoverProperty = true });

            Assert.True(message.IsOk, message.ErrorMessage);
            // 已支付 (5) and 已取消 (25) of this shop in the last day: F001 and F004; F002 waits for payment, F003 is older, F901 is another shop's
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToList();
            Assert.Equal(new[] { "F001", "F004" }, orders.Select(o => o.Ordercode).ToArray());
            Bill_order order = orders[0];
            Assert.Equal((int)EOrderState.WaitSend, order.State);
            Assert.Equal((int)EOrderState.AgoCancel, orders[1].State);
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal(5m, order.Postfee);
            Assert.Equal(24.9m, order.Totalfee);
            Assert.Equal(2, order.Nums);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal("浙江省 杭州市 西湖区", order.Receiverdistrict);
            Bill_orderProduct line = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("BWB-1", line.Outercode);
            Assert.Equal("771", line.Productonlinekey);
        }

        [Fact]
        public void DownloadByOrderCode_SavesThatOrder_AndADownloadAgainUpdatesItOnlyWhenCovering()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "F002", IsCoverProperty = true }).IsOk);
            Assert.Equal((int)EOrderState.PendingPayment, _db.GetEntityListByWhere<Bill_order>("1=1").Single().State);

            _market.Put("fanli", "orders", _market.Read("fanli", "orders").Replace("\"orderCode\":\"F002\",\"orderStatus\":0", "\"orderCode\":\"F002\",\"orderStatus\":18"));
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "F002", IsCoverProperty = false }).IsOk);
            Assert.Equal((int)EOrderState.PendingPayment, _db.GetEntityListByWhere<Bill_order>("1=1").Single().State);
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "F002", IsCoverProperty = true }).IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal((int)EOrderState.Delivered, order.State);
            Assert.Single(_db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id));
        }

        public void Dispose()
        {
            _market.Dispose();
        }
    }
}
