using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using jalrero.JPOrderPrint.Common;
using jalrero.JPOrderPrint.DbEntity;
using jalrero.JPOrderPrint.DbEntity.Enum;
using jalrero.JPOrderPrint.DbEntity.ViewEntity;
using jalrero.JPOrderPrint.IPresenter;
using jalrero.JPOrderPrint.IService;
using jalrero.JPOrderPrint.View;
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
    /// The tool's jobs through its start, presenters and services as its registers join them in the shell's container, over the tool database
    /// that DB/jporder.sql makes, for a Juanpi shop (app key JP-KEY-1) of the shell, against the marketplace stand-in.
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
            ShellDatabase.Renew();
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

        /// <summary>
        /// The tool opens as the shell opens it (the type that derives directly from ToolViewBase, initialised and opened: its database in its
        /// folder's DB/) on its order list, whose presenter downloads the chosen shop's orders and lists them by list (待发货 is the local state 1,
        /// 已发货 2) and order code, the shop among the Juanpi shops, the delivery-note templates for 发货单设置.
        /// </summary>
        [Fact]
        public void TheToolOpensOnItsOrderList_WhoseDownloadBringsTheShopsOrdersIntoItsLists()
        {
            string toolDb = Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.db");
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(toolDb);
            Type start = typeof(CommonData).Assembly.GetTypes().First(t => t.BaseType == typeof(ToolViewBase));
            ToolViewBase toolView = (ToolViewBase)Activator.CreateInstance(start);
            toolView.Code = "JPORDER";
            toolView.Caption = "卷皮网订单";
            IList<ToolBaseDataTypeEnum> baseData;
            toolView.InitialTool(out baseData);
            toolView.OpenTool();

            Assert.IsType<OrderListView>(toolView.GetCurrentDisplayView());
            Assert.Equal(toolDb, new System.Data.SQLite.SQLiteConnectionStringBuilder(CommonData.ConnString).DataSource);
            IToolPresenter presenter = ((ToolView)toolView).ToolPresenter;
            Assert.Contains(presenter.GetShop(), shop => shop.Value == _shopId.ToString());
            Assert.Contains(presenter.GetAllInvoiceTem(), tmp => tmp.Tmpname == "发货单");
            Assert.Equal(new[] { "SY", "DFH", "YFH" }, presenter.GetBillGrids().Select(g => g.Gridcode));
            DownloadMessage message = presenter.DownLoadOfOrderDetail(new OrderConditionEntity
            {
                ShopId = _shopId, State = "", CreateOrUpdate = DownloadTypeEnum.下载订单.ToString(), StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now
            });
            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(2, message.TotalResults);

            Assert.Equal(new[] { "J5002", "J5001" }, presenter.GetOrderList(_shopId, "SY", "").Select(o => o.Ordercode));
            Assert.Equal("J5001", presenter.GetOrderList(_shopId, "DFH", null).Single().Ordercode);
            Assert.Equal("J5002", presenter.GetOrderList(0, "YFH", "").Single().Ordercode);
            Assert.Equal("J5001", presenter.GetOrderList(0, "SY", "5001").Single().Ordercode);
            Assert.Empty(presenter.GetOrderList(_shopId + 1, "SY", ""));
        }

        /// <summary>
        /// 列表字段设置: each list shows the columns its script set, the others are offered; a saved layout replaces that list's columns in
        /// its order and leaves the other lists' as they were.
        /// </summary>
        [Fact]
        public void TheColumnSettingsOfAListReplaceItsColumnsInTheirOrder_AndLeaveTheOtherLists()
        {
            IColumnShowsSetPresenter presenter = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>();
            IList<Bill_gridColumn> shown;
            IList<Bill_column> offered = presenter.GetColumns("DFH", out shown);
            Assert.Equal("orderCode", shown.First().Columncode);
            Assert.Contains(offered, c => c.Columncode == "logisticsNo");
            Assert.DoesNotContain(offered, c => c.Columncode == "orderCode");

            Bill_gridColumn logisticsNo = new Bill_gridColumn { Gridcode = "DFH", Gridname = "待发货订单", Columncode = "logisticsNo", Columnname = "运单号", Sortindex = 0 };
            Bill_gridColumn orderCode = shown.First().Clone();
            orderCode.Sortindex = 1;
            presenter.InsertOrUpdateOrDelete(new List<Bill_gridColumn> { logisticsNo, orderCode }, "DFH");

            IToolPresenter toolPresenter = ObjectGetter.GetPresenter<IToolPresenter>();
            Assert.Equal(new[] { "logisticsNo", "orderCode" }, toolPresenter.GetGridColumns("DFH").Select(c => c.Columncode));
            Assert.Contains(presenter.GetColumns("DFH", out shown), c => c.Columncode == "buyerNick");
            Assert.Equal(shown.Count, toolPresenter.GetGridColumns("DFH").Count);
            Assert.Equal(12, toolPresenter.GetGridColumns("SY").Count);
        }

        /// <summary>
        /// 发货单设置: the delivery-note settings are read with their defaults and kept for the user as saved; a stored value that is no
        /// boolean comes back as the presenter's error, with no settings.
        /// </summary>
        [Fact]
        public void TheDeliveryNoteSettingsAreKeptForTheUser_AndAnUnreadableOneIsReportedNotThrown()
        {
            IDeleverBillSetCntPresenter presenter = ObjectGetter.GetPresenter<IDeleverBillSetCntPresenter>();
            LogisiticsBillPrintSettingDTO dto;
            Exception ex;
            presenter.OnGetSettings(out dto, out ex);
            Assert.Null(ex);
            Assert.Equal("发货单", dto.titlecCntent);
            dto.titlecCntent = "卷皮发货单";
            dto.showTitle = false;
            presenter.WritePrintCnt(dto);

            presenter.OnGetSettings(out dto, out ex);
            Assert.Equal("卷皮发货单", dto.titlecCntent);
            Assert.False(dto.showTitle);

            ToolServer.ConfigData.SetUserConfig("AppConfig", "Logistics", "ShowTitle", "是");
            presenter.OnGetSettings(out dto, out ex);
            Assert.IsType<FormatException>(ex);
            Assert.Null(dto);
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
