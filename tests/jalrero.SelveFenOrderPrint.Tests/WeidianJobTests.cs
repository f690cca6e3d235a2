using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.SelveFenOrderPrint.Common;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.DbEntity.Enum;
using jalrero.SelveFenOrderPrint.DbEntity.ViewEntity;
using jalrero.SelveFenOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.SelveFenOrderPrint.Tests
{
    /// <summary>
    /// The tool's download through its service as its registers join it in the shell's container, over the tool database that
    /// DB/weidianorder.sql makes, for a Weidian shop of the shell, against the marketplace stand-in.
    /// </summary>
    public sealed class WeidianJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "weidian-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class WeidianToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public WeidianJobTests()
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
            CommonData.Initial(new WeidianToolView { Code = "WEIDIANORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "WEIDIANORDER");
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 18;
            shop.Name = "微店一号";
            shop.Authcode = RijndaelCrypt.EncryptTo("WD-TOKEN-1");
            shop.R2_expires_in = DateTime.Now.AddDays(30);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "微店一号").Id;
            _market.Put("weidian", "shops", "[{\"access_token\":\"WD-TOKEN-1\",\"name\":\"微店一号\"}]");
            _market.Put("weidian", "items", "[{\"access_token\":\"WD-TOKEN-1\",\"item_id\":\"701\",\"item_name\":\"保温杯 500ml!\"}]");
            _market.Put("weidian", "orders", "[" + Order("W9001", "pay", 30) + "," + Order("W9002", "ship", 20) + "," + Order("W9003", "pay", 60 * 24 * 3) + "]");
        }

        private static string Order(string id, string status, int minutesAgo)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"access_token\":\"WD-TOKEN-1\",\"order_id\":\"" + id + "\",\"status\":\"" + status + "\",\"add_time\":\"" + time + "\",\"pay_time\":\"" + time +
                   "\",\"price\":\"29.90\",\"express_fee\":\"5.00\",\"quantity\":\"1\",\"note\":\"尽快发货\",\"buyer_info\":{\"name\":\"张三\",\"phone\":\"13800000000\"," +
                   "\"post\":\"310000\",\"province\":\"浙江省\",\"city\":\"杭州市\",\"region\":\"西湖区\",\"self_address\":\"文三路100号\"}," +
                   "\"items\":[{\"item_id\":701,\"item_name\":\"保温杯\",\"price\":\"24.90\",\"quantity\":1,\"total_price\":\"24.90\",\"sku_id\":\"7011\"," +
                   "\"sku_title\":\"白色\",\"merchant_code\":\"BWB-1\",\"refund_info\":{\"refund_status\":\"\"}}]}";
        }

        /// <summary>
        /// Only the shop's paid orders added in the span come down; the goods' name is the platform's own item name with its spaces and
        /// signs dropped, and the order carries the buyer's address, payment and the goods' outer code.
        /// </summary>
        [Fact]
        public void Download_SavesTheShopsOrdersOfTheAskedStateInTheSpan_WithTheirGoods()
        {
            DownloadMessage message = ObjectGetter.GetService<IDownloadOfOrderDetailService>().Download(new OrderConditionEntity
            {
                ShopId = _shopId,
                State = "pay",
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                CreateOrUpdate = DownloadTypeEnum.Create.ToString()
            });

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("W9001", order.Ordercode);
            Assert.Equal((int)OrderStateEnum.pay, order.State);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal(29.90m, order.Payment);
            Assert.Equal("BWB-1", order.Outercode);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("保温杯500ml", product.Productname);
            Assert.Equal("7011", product.Skuonlinekey);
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
