using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.JPOrderPrint.Common;
using jalrero.JPOrderPrint.DbEntity;
using jalrero.JPOrderPrint.DbEntity.Enum;
using jalrero.JPOrderPrint.DbEntity.ViewEntity;
using jalrero.JPOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.JPOrderPrint.Tests
{
    /// <summary>
    /// The tool's download through its service as its registers join it in the shell's container, over the tool database that
    /// DB/jporder.sql makes, for a Juanpi shop (app key JP-KEY-1) of the shell, against the marketplace stand-in.
    /// </summary>
    public sealed class JpJobTests : IDisposable
    {
        private const string Token = "JP-TOKEN-1";
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "jp-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class JpToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public JpJobTests()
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
            CommonData.Initial(new JpToolView { Code = "JPORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "JPORDER");
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 24;
            shop.Name = "卷皮一号";
            shop.Remark = "JP-KEY-1";
            shop.Authcode = RijndaelCrypt.EncryptTo(Token);
            shop.W2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "卷皮一号").Id;
            _market.Put("juanpi", "shops", "[{\"appkey\":\"JP-KEY-1\",\"session\":\"" + Token + "\",\"name\":\"卷皮一号\"}]");
            _market.Put("juanpi", "orders", "[" + Order("J5001", "2", 30) + "," + Order("J5002", "3", 20) + "," + Order("J5003", "2", 60 * 24 * 3) + "]");
        }

        private static string Order(string no, string status, int minutesAgo)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"appkey\":\"JP-KEY-1\",\"orderno\":\"" + no + "\",\"status\":\"" + status + "\",\"createtime\":\"" + time + "\",\"paytime\":\"" + time +
                   "\",\"modifytime\":\"" + time + "\",\"realmoney\":29.9,\"payexpress\":5,\"username\":\"买家" + no + "\",\"buyername\":\"张三\",\"buyerphone\":\"13800000000\"," +
                   "\"new_area\":\"浙江省|杭州市|西湖区\",\"buyeraddress\":\"文三路100号\",\"remark\":\"尽快发货\",\"sellremark\":\"\"," +
                   "\"goodslist\":[{\"goodsid\":\"88\",\"skuid\":\"881\",\"goodsno\":\"BWB-1\",\"goodsname\":\"保温杯\",\"goodsimg\":\"//img/88.jpg\",\"goodsnum\":1,\"goodsprice\":24.9,\"backstatus\":\"0\"}]}";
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
                CreateOrUpdate = DownloadTypeEnum.下载订单.ToString()
            });
        }

        [Fact]
        public void DownloadByCreateTime_SavesTheShopsOrdersOfTheAskedStatusesInTheSpan_WithTheirLines()
        {
            DownloadMessage message = Download("2,", false, null);

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("J5001", order.Ordercode);
            Assert.Equal(1, order.State);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal(5m, order.Postfee);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("保温杯", product.Productname);
            Assert.Equal("881", product.Skuonlinekey);
        }

        [Fact]
        public void DownloadByCode_FetchesThatOrder_AndMapsJuanpisShippedStatus()
        {
            DownloadMessage message = Download(null, true, "J5002");

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal("J5002", order.Ordercode);
            // Juanpi's 3 (已发货) is the tool's 2
            Assert.Equal(2, order.State);
        }

        [Fact]
        public void Download_WithATokenTheMarketplaceRefuses_SavesNothing()
        {
            _market.Put("juanpi", "shops", "[{\"appkey\":\"JP-KEY-1\",\"session\":\"OTHER\",\"name\":\"卷皮一号\"}]");

            Download("2,", false, null);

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
