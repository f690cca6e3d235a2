using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.SoldaFen.Common;
using jalrero.SoldaFen.DbEntity;
using jalrero.SoldaFen.DbEntity.ViewEntity;
using jalrero.SoldaFen.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.SoldaFen.Tests
{
    /// <summary>
    /// The tool's order download through its service as its registers join it in the shell's container, over the tool database that its
    /// script makes (CommonData.Initial with DB/soldafen.sql), for an FCC account (shop) of the shell, against the marketplace stand-in.
    /// </summary>
    public sealed class FccJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "fcc-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class FccToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public FccJobTests()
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
            string conn = "Data Source=" + Path.Combine(_dir, "nsdata.db");
            _db = new Session(DbTypeEnum.Sqlite, conn);
            CommonData.Initial(new FccToolView { Code = "FCCORDER" }, conn);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 31;
            shop.Name = "非常采购一号";
            shop.Sszgusername = "fccuser";
            shop.Password = RijndaelCrypt.EncryptTo("fccpwd");
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("sszgusername={0}", "fccuser").Id;
            _market.Put("fcc", "shops", "[{\"username\":\"fccuser\",\"password\":\"fccpwd\"},{\"username\":\"other\",\"password\":\"x\"}]");
            _market.Put("fcc", "orders", "[" + Order("fccuser", "FCC1001", "1", 60) + "," + Order("fccuser", "FCC1002", "3", 120) + "," + Order("other", "FCC9001", "1", 30) + "]");
        }

        private static string Order(string user, string sn, string state, int minutesAgo)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"username\":\"" + user + "\",\"SN\":\"" + sn + "\",\"OrderState\":\"" + state + "\",\"CreateTime\":\"" + time + "\",\"Consignee\":\"张三\"," +
                   "\"Province\":\"浙江省\",\"City\":\"杭州市\",\"District\":\"西湖区\",\"Street\":\"文三路100号\",\"Tel\":\"13800000000\",\"UserNickName\":\"买家甲\"," +
                   "\"UserRemark\":\"尽快发货\",\"ShippingType\":\"\",\"ShippingFee\":\"5.00\",\"GoodsAmount\":\"29.90\",\"GoodsList\":[{\"SN\":\"BWB-1\",\"Name\":\"保温杯\"," +
                   "\"Price\":\"12.50\",\"Count\":\"2\",\"SalesPropertys\":\"白色\",\"ImageUrl\":\"\",\"Url\":\"\"}]}";
        }

        private static IDownloadOfOrderDetailService Service()
        {
            return ObjectGetter.GetService<IDownloadOfOrderDetailService>();
        }

        [Fact]
        public void DownloadByOrderCode_SavesThatOrderWithItsGoods()
        {
            DownloadMessage message = Service().Download(new OrderConditionEntity { ShopId = _shopId, IsSearchByCode = true, OrderCodes = "FCC1001" });

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("orderCode={0}", "FCC1001").Single();
            Assert.Equal(0, order.State);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal(5m, order.Postfee);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", "FCC1001").Single();
            Assert.Equal(2, product.Nums);
            Assert.Equal(25m, product.Totalprice);
            Assert.Equal("BWB-1", product.Outercode);
        }

        [Fact]
        public void DownloadByCreationTime_SavesTheAccountsOrdersOfThePeriodOnly()
        {
            DownloadMessage message = Service().Download(new OrderConditionEntity
            {
                ShopId = _shopId,
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                CreateOrUpdate = jalrero.SoldaFen.DbEntity.Enum.DownloadTypeEnum.创建时间.ToString()
            });

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(new[] { "FCC1001", "FCC1002" }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).OrderBy(c => c).ToArray());
        }

        [Fact]
        public void DownloadWithAWrongPassword_SavesNothing()
        {
            _market.Put("fcc", "shops", "[{\"username\":\"fccuser\",\"password\":\"changed\"}]");

            DownloadMessage message = Service().Download(new OrderConditionEntity { ShopId = _shopId, IsSearchByCode = true, OrderCodes = "FCC1001" });

            Assert.Equal(0, DataConvert.ToInt(message.TotalResults));
            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("1=1"));
        }

        public void Dispose()
        {
            _market.Dispose();
            SQLiteReset();
        }

        private void SQLiteReset()
        {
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
