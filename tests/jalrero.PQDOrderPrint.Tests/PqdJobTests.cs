using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.PQDOrderPrint.Common;
using jalrero.PQDOrderPrint.DbEntity;
using jalrero.PQDOrderPrint.DbEntity.ViewEntity;
using jalrero.PQDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.PQDOrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs through its services and presenters as its registers join them in the shell's container, over the tool database that
    /// DB/pqdorder.sql and the order modules' scripts make, for a Pinquduo store of the shell (store P-STORE-1), against the marketplace stand-in.
    /// </summary>
    public sealed partial class PqdJobTests : IDisposable
    {
        /// <summary>
        /// The tool's database folder where the order modules look for platform 36's orders (its system setting AppConfig/Basic/36):
        /// PQDORDER/DB beside the modules' folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), "PQDORDER", "DB");
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;
        private readonly PqdToolView _toolView = new PqdToolView { Code = "PQDORDER" };

        private class PqdToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public PqdJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            foreach (Assembly assembly in new[] { typeof(CommonData).Assembly, typeof(Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService).Assembly,
                typeof(Jalrero.OrderCommon.DzmdInfo.IPresenter.IKdnWaybillCodeGetPresenter).Assembly, typeof(Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService).Assembly })
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(assembly).Build(ObjectGetter.Container);
            }
            if (Directory.Exists(_dir))
            {
                Directory.Delete(_dir, true);
            }
            Directory.CreateDirectory(_dir);
            CommonData.Initial(_toolView, "Data Source=" + Path.Combine(_dir, "nsdata.sdf"));
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "PQDORDER");
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 36;
            shop.Name = "拼趣多一号";
            shop.Authcode = RijndaelCrypt.EncryptTo("P-STORE-1");
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "拼趣多一号").Id;
            _market.Put("pqd", "shops", "[{\"store_id\":\"P-STORE-1\",\"name\":\"拼趣多一号\"},{\"store_id\":\"P-STORE-2\",\"name\":\"别家\"}]");
            _market.Put("pqd", "orders", "[" + Order("P-STORE-1", "P8001", "1", 30) + "," + Order("P-STORE-1", "P8002", "2", 20) + "," + Order("P-STORE-1", "P8003", "1", 60 * 24 * 3)
                + "," + Order("P-STORE-2", "P9001", "1", 10) + "]");
        }

        private static string Order(string store, string sn, string status, int minutesAgo)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"store_id\":\"" + store + "\",\"order_sn\":\"" + sn + "\",\"order_status\":\"" + status + "\",\"add_time\":\"" + time + "\",\"pay_time\":\"" + time +
                   "\",\"order_amount\":29.9,\"shipping_fee\":5,\"postscript\":\"尽快发货\",\"consignee\":\"张三\",\"mobile\":\"13800000000\",\"province\":\"浙江省\"," +
                   "\"city\":\"杭州市\",\"district\":\"西湖区\",\"address\":\"文三路100号\",\"goods_list\":[{\"goods_id\":\"77\",\"goods_name\":\"保温杯\",\"goods_sn\":\"BWB-1\"," +
                   "\"goods_attr\":\"白色\",\"goods_price\":12.45,\"goods_number\":2}]}";
        }

        private DownloadMessage Download(OrderConditionEntity condition)
        {
            condition.ShopId = _shopId;
            return ObjectGetter.GetService<IDownloadBaseService>().Download(condition);
        }

        /// <summary>
        /// By create time the service's count (GetOrderTotalResults) is what fetches the pages and saves them (its Download by time does nothing).
        /// </summary>
        [Fact]
        public void DownloadByCreateTime_SavesTheStoresOrdersInTheSpan_WithTheirGoodsAndReceiver()
        {
            DownloadMessage message = ObjectGetter.GetService<IDownloadBaseService>().GetOrderTotalResults(new OrderConditionEntity { ShopId = _shopId, StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now, CreateOrUpdate = "Create", IsCoverProperty = true });

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(2, message.TotalResults);
            // this store's orders of the last day: P8001, P8002; P8003 is older, P9001 another store's
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToList();
            Assert.Equal(new[] { "P8001", "P8002" }, orders.Select(o => o.Ordercode).ToArray());
            Assert.Equal(new[] { (int)OrderStateEnum.等待发货, (int)OrderStateEnum.等待确认收货 }, orders.Select(o => o.State).ToArray());
            Bill_order order = orders[0];
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal("张三", order.Receivername);
            Bill_orderProduct line = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("BWB-1", line.Outercode);
            Assert.Equal(2, line.Nums);
            Assert.Equal(24.9m, line.Totalprice);
        }

        [Fact]
        public void DownloadByCode_SavesThatOrderOnly()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "P8003", IsCoverProperty = true }).IsOk);

            Assert.Equal("P8003", _db.GetEntityListByWhere<Bill_order>("1=1").Single().Ordercode);
        }

        public void Dispose()
        {
            _market.Dispose();
            Directory.Delete(_dir, true);
        }
    }
}
