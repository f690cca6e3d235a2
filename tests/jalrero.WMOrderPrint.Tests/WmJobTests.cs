using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using Autofac.Builder;
using jalrero.WMOrderPrint.Common;
using jalrero.WMOrderPrint.DbEntity;
using jalrero.WMOrderPrint.DbEntity.ViewEntity;
using jalrero.WMOrderPrint.IDao;
using jalrero.WMOrderPrint.IService;
using jalrero.WMOrderPrint.IPresenter;
using jalrero.WMOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.WMOrderPrint.Tests
{
    /// <summary>
    /// The tool's download job through its service as its registers join it in the shell's container, over the tool database that
    /// DB/wmorder.sql makes, for a Weimob shop of the shell (session W-SESSION-1), against the marketplace stand-in.
    /// </summary>
    public sealed class WmJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "wm-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class WmToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public WmJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new WmToolView { Code = "MENGDIANORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 28;
            shop.Name = "微盟一号";
            shop.Authcode = RijndaelCrypt.EncryptTo("W-SESSION-1");
            shop.R2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "微盟一号").Id;
            _market.Put("weimob", "shops", "[{\"session\":\"W-SESSION-1\",\"seller_id\":\"S1\",\"name\":\"微盟一号\"},{\"session\":\"W-SESSION-2\",\"seller_id\":\"S2\",\"name\":\"别家\"}]");
            _market.Put("weimob", "orders", "[" + Order("S1", "W8001", "1", 30, "旺铺", "0") + "," + Order("S1", "W8002", "0", 20, "旺铺", "0") + "," + Order("S1", "W8003", "1", 60 * 24 * 3, "旺铺", "0") + ","
                + Order("S1", "W8004", "1", 10, "旺铺", "2") + "," + Order("S1", "W8005", "1", 10, "分销", "0") + "," + Order("S2", "W9001", "1", 10, "旺铺", "0") + ","
                + Order("S1", "W8006", "1", 60 * 24 * 10, "旺铺", "0", 30) + "]");
        }

        /// <summary>
        /// An order in progress (order_status 1, 交易中 as the tool's condition asks it), not shipped; updated when created unless updateMinutesAgo is given.
        /// </summary>
        private static string Order(string seller, string no, string payStatus, int minutesAgo, string source, string returnType, int updateMinutesAgo = -1)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            string updated = updateMinutesAgo < 0 ? time : DateTime.Now.AddMinutes(-updateMinutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"seller_id\":\"" + seller + "\",\"order_no\":\"" + no + "\",\"order_id\":\"id-" + no + "\",\"order_status\":\"1\",\"pay_status\":\"" + payStatus +
                   "\",\"delivery_status\":\"0\",\"order_source\":\"" + source + "\",\"create_time\":\"" + time + "\",\"update_time\":\"" + updated + "\",\"pay_time\":\"" + time + "\",\"real_amount\":\"29.90\"," +
                   "\"delivery_amount\":\"5.00\",\"remark\":\"尽快发货\",\"order_flag_memo\":\"\",\"receiver_name\":\"张三\",\"receiver_tel\":\"13800000000\"," +
                   "\"receiver_address\":\"浙江省 杭州市 西湖区 文三路100号\",\"detail_goods\":[{\"id\":\"g-" + no + "\",\"itemid\":\"I77\",\"itemname\":\"保温杯\",\"productid\":\"77\"," +
                   "\"goodscode\":\"G77\",\"productscode\":\"BWB-1\",\"imageurl\":\"\",\"itemdescription\":\"白色 500ml\",\"qty\":\"2\",\"price\":\"12.45\",\"amount\":\"24.90\"," +
                   "\"realamount\":\"24.90\",\"returntype\":\"" + returnType + "\",\"returnstatus\":\"" + (returnType == "0" ? "" : "4") + "\"}]}";
        }

        private DownloadMessage Download(OrderConditionEntity condition)
        {
            condition.ShopId = _shopId;
            return ObjectGetter.GetService<IDownloadBaseService>().Download(condition);
        }

        [Fact]
        public void DownloadByCreateTime_SavesTheShopsOwnOrdersOfTheAskedPayStateInTheSpan_WithTheirGoodsAndReceiver()
        {
            DownloadMessage message = Download(new OrderConditionEntity { Pay_Status = "1", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now, CreateOrUpdate = "create" });

            Assert.True(message.IsOk, message.ErrorMessage);
            // paid orders of this shop's own store (旺铺) in the last day: W8001 and W8004; W8002 is unpaid, W8003 older, W8005 a reseller's, W9001 another shop's
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToList();
            Assert.Equal(new[] { "W8001", "W8004" }, orders.Select(o => o.Ordercode).ToArray());
            Bill_order order = orders[0];
            Assert.Equal((int)OrderStateEnum.等待发货, order.State);
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal(5m, order.Postfee);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal("浙江省 杭州市 西湖区", order.Receiverdistrict);
            Assert.Equal("文三路100号", order.Receiverstreetaddress);
            Bill_orderProduct line = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("g-W8001", line.ChildOrderCode);
            Assert.Equal("BWB-1", line.Outercode);
            Assert.Equal(2, line.Nums);
            Assert.Equal(12.45m, line.Price);
            // a line that was refunded closes the order
            Assert.Equal((int)OrderStateEnum.交易关闭, orders[1].State);
        }

        [Fact]
        public void DownloadByOrderCode_SavesThatOrder_AndAnotherShopsNumberSavesNothing()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "W8002", IsCoverProperty = true }).IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal((int)OrderStateEnum.等待付款, order.State);
            Assert.Single(_db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id));

            Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "W9001", IsCoverProperty = true });
            Assert.Single(_db.GetEntityListByWhere<Bill_order>("1=1"));
        }

        [Fact]
        public void ExportOrderTable_HasARowPerLineOfTheChosenOrders_InTheChosenFields()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "W8001", IsCoverProperty = true }).IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();

            System.Data.DataTable table = ObjectGetter.GetDao<IExportOrderDao>().GetExportOrderTable(new List<int> { order.Id });

            System.Data.DataRow row = table.Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal("W8001", row["订单编号"]);
            Assert.Equal("待发货", row["订单状态"]);
            Assert.Equal("保温杯", row["商品名称"]);
            Assert.Equal("2", row["数量"]);
            Assert.Equal("浙江省 杭州市 西湖区文三路100号", row["收货人详细地址"]);
        }

        /// <summary>
        /// The tool opens as the shell opens it (the type that derives directly from ToolViewBase, initialised and opened: its database in its
        /// folder's DB/) on its order list; the download dialog's condition control asks by default 交易中, not shipped, created in the last
        /// 3 days (W8006, created 10 days ago and updated since, stays out), and the list shows the shop's downloaded orders newest first.
        /// </summary>
        [Fact]
        public void TheToolOpensOnItsOrderList_AndTheDownloadConditionsBringTheRecentlyCreatedOrdersIntoIt()
        {
            string toolDb = Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.db");
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(toolDb);
            Type start = typeof(CommonData).Assembly.GetTypes().First(t => t.BaseType == typeof(ToolViewBase));
            ToolViewBase toolView = (ToolViewBase)Activator.CreateInstance(start);
            toolView.Code = "MENGDIANORDER";
            toolView.Caption = "微盟订单";
            IList<ToolBaseDataTypeEnum> baseData;
            toolView.InitialTool(out baseData);
            toolView.OpenTool();

            Assert.IsType<OrderListView>(toolView.GetCurrentDisplayView());
            Assert.Equal(toolDb, new System.Data.SQLite.SQLiteConnectionStringBuilder(CommonData.ConnString).DataSource);
            IToolPresenter presenter = ((ToolView)toolView).ToolPresenter;
            Assert.Contains(presenter.GetShop(), shop => shop.Value == _shopId.ToString());
            Assert.True(presenter.CheckCondition());
            OrderConditionEntity condition = presenter.GetConditionValue(_shopId);
            condition.IsCoverProperty = true;
            DownloadMessage message = presenter.DownLoadOfOrderDetail(condition);

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(4, message.TotalResults);
            Assert.Equal(new[] { "W8004", "W8002", "W8001", "W8003" }, presenter.GetOrderList(_shopId).Select(o => o.Ordercode).ToArray());
            Assert.Empty(presenter.GetOrderList(_shopId + 1));
        }

        /// <summary>
        /// 按编号下载: the numbers that did not come (another shop's) are kept for the dialog to name, and a later run that brings all clears them.
        /// </summary>
        [Fact]
        public void DownloadByCodes_KeepsTheNumbersThatDidNotCome()
        {
            IToolPresenter presenter = ObjectGetter.GetPresenter<IToolPresenter>();
            DownloadMessage message = presenter.DownLoadOfOrderDetail(new OrderConditionEntity { ShopId = _shopId, IsSearchByCode = true, OrderCodes = "W8001;W9001;W8004", IsCoverProperty = true });

            Assert.True(message.IsOk);
            Assert.Equal(2, message.TotalResults);
            Assert.Equal("W9001;", presenter.GetFailCodes());
            presenter.DownLoadOfOrderDetail(new OrderConditionEntity { ShopId = _shopId, IsSearchByCode = true, OrderCodes = "W8002", IsCoverProperty = true });
            Assert.Equal("", presenter.GetFailCodes());
        }

        /// <summary>
        /// 下载供应商代发订单: a reseller's (分销) order that the supplier delivers comes only when the dialog asks for such orders.
        /// </summary>
        [Fact]
        public void ASupplierDeliveredResellerOrder_ComesOnlyWhenAskedFor()
        {
            _market.Put("weimob", "orders", "[" + Order("S1", "W8005", "1", 10, "分销", "0").Replace("\"order_id\"", "\"is_supplier_delivery\":\"true\",\"order_id\"") + "]");

            Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "W8005", IsCoverProperty = true });
            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("1=1"));
            Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "W8005", IsCoverProperty = true, Is_Supplier_Delivery = true });
            Assert.Equal("W8005", _db.GetEntityListByWhere<Bill_order>("1=1").Single().Ordercode);
        }

        /// <summary>
        /// 导出字段设置: the chosen fields alone are exported, in the chosen order.
        /// </summary>
        [Fact]
        public void ExportFieldSetting_ExportsTheChosenFieldsInTheirOrder()
        {
            Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "W8001", IsCoverProperty = true });
            IExportOrderService service = ObjectGetter.GetService<IExportOrderService>();
            IList<Bill_exportField> fields = service.GetAllExportField();
            List<Bill_exportField> chosen = new[] { "数量", "订单编号" }.Select(n => fields.Single(f => f.Fieldname == n)).ToList();

            service.SaveExportField(fields.Except(chosen).ToList(), chosen);

            System.Data.DataTable table = service.GetExportOrderTable(new List<int> { _db.GetEntityListByWhere<Bill_order>("1=1").Single().Id });
            Assert.Equal(new[] { "数量", "订单编号" }, table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName).ToArray());
            Assert.Equal(new object[] { "2", "W8001" }, table.Rows[0].ItemArray);
        }

        /// <summary>
        /// 排序设置: the list is sorted by the chosen columns in the chosen direction; a saved code that is no column is passed over.
        /// </summary>
        [Fact]
        public void SortSetting_SortsTheListByTheChosenColumns()
        {
            Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "W8002;W8001;W8004", IsCoverProperty = true });
            IBillOrderSortSettingService service = ObjectGetter.GetService<IBillOrderSortSettingService>();
            IOrderListDao list = ObjectGetter.GetDao<IOrderListDao>();

            service.SaveColumns("nosuch,orderCode", "DESC");
            Assert.Equal(new Dictionary<string, string> { { "orderCode", "订单编号" } }, service.GetSortColumn());
            Assert.Equal(new[] { "W8004", "W8002", "W8001" }, list.GetOrderList(_shopId).Select(o => o.Ordercode).ToArray());
            service.SaveColumns("orderCode", "ASC");
            Assert.Equal(new[] { "W8001", "W8002", "W8004" }, list.GetOrderList(0).Select(o => o.Ordercode).ToArray());
        }

        /// <summary>
        /// 打印设置: the printers are kept in the one print setting row, which a later save changes.
        /// </summary>
        [Fact]
        public void PrintSetting_IsKeptInOneRow()
        {
            IPrintSetService service = ObjectGetter.GetService<IPrintSetService>();
            Assert.Null(service.GetPrintSet());
            service.SavePrintSet(new Bill_printSet { Logisticsprinters = "PrintToFile", Invoicetmpprinter = "PrintToFile", Modifytime = DateTime.Now });
            Bill_printSet printSet = service.GetPrintSet();
            printSet.Invoicetmpprinter = "Other";
            service.SavePrintSet(printSet);

            Bill_printSet saved = _db.GetEntityListByWhere<Bill_printSet>("1=1").Single();
            Assert.Equal("PrintToFile", saved.Logisticsprinters);
            Assert.Equal("Other", saved.Invoicetmpprinter);
        }

        public void Dispose()
        {
            _market.Dispose();
        }
    }
}
