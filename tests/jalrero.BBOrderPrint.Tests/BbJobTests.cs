using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.DbEntity.Enum;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;
using jalrero.BBOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.BBOrderPrint.Tests
{
    /// <summary>
    /// The tool's download through its service as its registers join it in the shell's container, over the tool database that
    /// DB/bborder.sql makes, for a Beibei shop (sysid 38) of the shell whose app key the stand-in knows.
    /// </summary>
    public sealed class BbJobTests : IDisposable
    {
        private const string AppKey = "BB-APP-1";
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "bb-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class BbToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public BbJobTests()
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
            // the app key that the shell's sign-in sets (LoginService)
            typeof(Renrafen.ToolBox.Program).Assembly.GetType("Renrafen.ToolBox.Business.Service.Cache.BBAppInfo")
                .GetProperty("BBAppKey", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, AppKey);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new BbToolView { Code = "BBORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "BBORDER");
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 38;
            shop.Name = "贝贝一号";
            shop.Authcode = RijndaelCrypt.EncryptTo("BB-SESSION-1");
            shop.W2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "贝贝一号").Id;
            _market.Put("beibei", "shops", "[{\"app_key\":\"" + AppKey + "\",\"name\":\"贝贝一号\"}]");
            _market.Put("beibei", "orders", "[" + Order("B7001", 2, 30) + "," + Order("B7002", 3, 20) + "," + Order("B7003", 2, 60 * 24 * 3) + "]");
        }

        private static string Order(string oid, int status, int minutesAgo)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"app_key\":\"" + AppKey + "\",\"oid\":\"" + oid + "\",\"status\":" + status + ",\"create_time\":\"" + time + "\",\"pay_time\":\"" + time +
                   "\",\"nick\":\"buyer" + oid + "\",\"receiver_name\":\"李四\",\"receiver_phone\":\"13900000000\",\"province\":\"浙江省\",\"city\":\"杭州市\",\"county\":\"西湖区\"," +
                   "\"address\":\"文三路1号\",\"remark\":\"快些\",\"seller_remark\":\"\",\"total_fee\":59.8,\"shipping_fee\":6," +
                   "\"item\":[{\"iid\":\"66\",\"sku_id\":\"661\",\"outer_id\":\"TX-1\",\"title\":\"童鞋\",\"sku_properties\":\"红色;30码\",\"num\":2,\"price\":26.9}]}";
        }

        private DownloadMessage Download(string state, bool byCode, string codes)
        {
            return ObjectGetter.GetService<IDownloadBaseService>().Download(new OrderConditionEntity
            {
                ShopId = _shopId,
                State = state,
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                IsSearchByCode = byCode,
                OrderCodes = codes,
                CreateOrUpdate = DownloadTypeEnum.Create.ToString()
            });
        }

        [Fact]
        public void DownloadByPayTime_SavesTheShopsOrdersOfTheAskedStatusInTheSpan_WithTheirLines()
        {
            DownloadMessage message = Download("2", false, null);

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("B7001", order.Ordercode);
            Assert.Equal((int)OrderStateEnum.等待发货, order.State);
            Assert.Equal("李四", order.Receivername);
            Assert.Equal(59.8m, order.Payment);
            Assert.Equal(53.8m, order.Totalfee);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("童鞋", product.Productname);
            Assert.Equal("661", product.Skuonlinekey);
        }

        [Fact]
        public void DownloadByCode_FetchesThatOrder_AndMapsBeibeisShippedStatus_OnceWhenFetchedAgain()
        {
            Assert.True(Download(null, true, "B7002").IsOk);
            Assert.True(Download(null, true, "B7002").IsOk);

            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("B7002", order.Ordercode);
            Assert.Equal((int)OrderStateEnum.等待确认收货, order.State);
            Assert.Single(_db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id));
        }

        [Fact]
        public void Download_ForAnAppKeyTheMarketplaceRefuses_SavesNothing()
        {
            _market.Put("beibei", "shops", "[{\"app_key\":\"OTHER\",\"name\":\"贝贝一号\"}]");

            Download("2", false, null);

            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("1=1"));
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
