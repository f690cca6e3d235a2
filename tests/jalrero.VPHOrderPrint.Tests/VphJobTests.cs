using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using jalrero.VPHOrderPrint.Common;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.VPHOrderPrint.Tests
{
    /// <summary>
    /// The tool's download through its services as its registers join them in the shell's container, over the tool database of its
    /// script, for a Vipshop shop (vendor 5501, the shop's 备注) of the shell, against the marketplace stand-in.
    /// </summary>
    public sealed class VphJobTests : IDisposable
    {
        private const string Token = "VIP-TOKEN-1";
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "vph-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class VphToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public VphJobTests()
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
            XmlDocument script = new XmlDocument();
            script.LoadXml(UpdateDbSql.GetUpdateSql((int)DbTypeEnum.Sqlite));
            foreach (XmlNode sql in script.SelectNodes("//sql"))
            {
                _db.ExecuteNonQuery(sql.InnerText);
            }
            CommonData.Initial(new VphToolView { Code = "VIPORDER" }, conn);
            typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "VIPORDER");
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 19;
            shop.Name = "唯品会一号";
            shop.Remark = "5501";
            shop.Authcode = RijndaelCrypt.EncryptTo(Token);
            shop.R2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("remark={0}", "5501").Id;
            _market.Put("vip", "shops", "[{\"vendor_id\":\"5501\",\"access_token\":\"" + Token + "\"}]");
            _market.Put("vip", "orders", "[" + Order("V1001", 10, 60) + "," + Order("V1002", 22, 90) + "," + Order("V1003", 49, 120) + "," + Order("V1004", 10, 60 * 24 * 5) + "]");
        }

        private static string Order(string id, int status, int minutesAgo)
        {
            return "{\"vendor_id\":\"5501\",\"order_id\":\"" + id + "\",\"order_status\":" + status + ",\"add_time\":\"" + DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss") +
                   "\",\"buyer\":\"王五\",\"mobile\":\"13700000000\",\"tel\":\"\",\"state\":\"广东省\",\"city\":\"广州市\",\"county\":\"天河区\",\"address\":\"体育西路1号\"," +
                   "\"postcode\":\"510000\",\"amount\":\"88.50\",\"carriage\":\"6.00\",\"remark\":\"周末送\"}";
        }

        /// <summary>
        /// 根据创建时间下载 (the last day) of the given status codes, as the download dialog's condition view builds them, through the
        /// service that the download presenter calls.
        /// </summary>
        private DownloadMessage Download(string states)
        {
            return ObjectGetter.GetService<IDownloadOfOrderDetailService>().DownloadOrderDetail(new OrderConditionEntity
            {
                ShopId = _shopId,
                State = states,
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                CreateOrUpdate = DbEntity.Enum.DownloadTypeEnum.Create.ToString()
            });
        }

        private IList<Bill_order> Orders()
        {
            return _db.GetEntityListByWhere<Bill_order>("1=1");
        }

        [Fact]
        public void DownloadByCreateTime_SavesTheVendorsOrdersOfTheAskedStatusInTheSpan()
        {
            DownloadMessage message = Download("10;");

            Assert.True(message.IsOk, message.ErrorMessage);
            Bill_order order = Orders().Single();
            Assert.Equal("V1001", order.Ordercode);
            Assert.Equal(_shopId, order.Shopid);
            Assert.Equal("王五", order.Receivername);
            Assert.Equal("13700000000", order.Receivermobile);
            Assert.Equal("广东省 广州市 天河区", order.Receiverdistrict);
            Assert.Equal("体育西路1号", order.Receiverstreetaddress);
            Assert.Equal(88.5m, order.Payment);
            Assert.Equal(6m, order.Postfee);
            Assert.Equal("周末送", order.Buyermessage);
        }

        [Fact]
        public void TheStatusCodesOfTheDialogsBoxes_AreSavedAsTheToolsStates()
        {
            Assert.True(Download("10;22;49").IsOk);

            Dictionary<string, int> states = Orders().ToDictionary(o => o.Ordercode, o => o.State);
            Assert.Equal((int)OrderStateEnum.等待发货, states["V1001"]);
            Assert.Equal((int)OrderStateEnum.等待确认收货, states["V1002"]);
            Assert.Equal((int)OrderStateEnum.InRefund, states["V1003"]);
            Assert.False(states.ContainsKey("V1004"));
        }

        [Fact]
        public void ExportThroughItsPresenter_GivesARowPerChosenOrder()
        {
            Assert.True(Download("10;22;").IsOk);
            jalrero.VPHOrderPrint.IPresenter.IExportOrderPresenter export = ObjectGetter.GetPresenter<jalrero.VPHOrderPrint.IPresenter.IExportOrderPresenter>();
            Bill_order chosen = Orders().Single(o => o.Ordercode == "V1002");
            _db.Insert(new Bill_orderProduct { Bill_order_id = chosen.Id, Ordercode = "V1002", Productname = "围巾", Nums = 1 });
            export.ExportOrderIdList = new List<int> { chosen.Id };

            System.Data.DataTable table = export.GetExportOrderTable();

            Assert.Equal("V1002", table.Rows.Cast<System.Data.DataRow>().Single()["订单编号"]);
        }

        [Fact]
        public void BatchDelete_RemovesTheChosenOrders_AndReportsTheCount()
        {
            Assert.True(Download("10;22;").IsOk);
            IBatchDeleteOrderService delete = ObjectGetter.GetService<IBatchDeleteOrderService>();
            string finished = null;
            delete.UpdateFinished += (cur, info) => finished = info;

            delete.DeleteOrderList(Orders());

            for (int i = 0; i < 100 && finished == null; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            Assert.Equal("共 2 条订单,已删除 2 条，剩余 0条!", finished);
            Assert.Empty(Orders());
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
