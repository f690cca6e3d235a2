using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using jalrero.DDDDOrderPrint.Common;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.Service;
using jalrero.DDDDOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.DDDDOrderPrint.Tests
{
    /// <summary>
    /// The jobs of the order list and its dialogs, through the presenters and services they call, on the downloaded factory orders.
    /// </summary>
    public sealed partial class JobTests
    {
        private static void SetInvokeLabel()
        {
            // The services report through the shell's ToolServer.InvokeLabel (made by ToolServer.Initial in the program).
            typeof(ToolServer).GetField("_invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new System.Windows.Forms.Label());
        }

        private static void WriteTemplate(string name, params string[] fields)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, name + ".grf"), "<Report><DetailGrid>" + string.Concat(fields.Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");
        }

        /// <summary>
        /// The one file that a print job added to the program folder's Print/.
        /// </summary>
        private static string PrintedBy(Action job)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(dir);
            string[] before = Directory.GetFiles(dir);
            job();
            return File.ReadAllText(Directory.GetFiles(dir).Except(before).Single());
        }

        private string[] Listed(int orderState, string keyWord)
        {
            return ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(0, orderState, -1, keyWord, -1, 0, 0, 1, -1, -1)
                .billOrderList.Select(o => o.Ordercode).OrderBy(c => c).ToArray();
        }

        /// <summary>
        /// 打开工具: the start presenter that ToolPresenter opens shows the order list in the tool's view.
        /// </summary>
        [Fact]
        public void StartShowsTheOrderListInTheToolView()
        {
            Download(2);
            TestToolView toolView = new TestToolView { Code = "CJDDORDER" };
            CommonData.Initial(toolView, CommonData.ConnString);

            IStartOrderPrintPresenter start = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
            start.Start();

            Assert.IsType<OrderListView>(toolView.GetCurrentDisplayView());
            start.Dispose();
        }

        /// <summary>
        /// 查询 (the list's query as OrderListPresenter hands it to OrderListService): 待回传 lists the orders waiting for their waybill
        /// (the platform's status 1), 已回传 the returned ones (2, and 3 counted as returned), 全部 every one; a keyword finds an order by its
        /// code. The waiting list's grid carries the product property that the list's menu reads.
        /// </summary>
        [Fact]
        public void ListShowsTheFactoryOrdersOfTheChosenStateAndKeyword()
        {
            Download(2);

            Assert.Equal(new[] { "F1" }, Listed(0, string.Empty));
            Assert.Equal(new[] { "F2", "F3" }, Listed(2, string.Empty));
            Assert.Equal(new[] { "F1", "F2", "F3" }, Listed(-1, string.Empty));
            Assert.Equal(new[] { "F2" }, Listed(-1, "F2"));
            Assert.Contains(ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(0, 0, -1, string.Empty, -1, 0, 0, 1, -1, -1).billGridColumnList,
                c => c.Columncode == "productSellPropertys");
        }

        /// <summary>
        /// 列表显示设置: the columns saved for a grid (its last, then its first) are the ones the list of that state then shows, in that
        /// order.
        /// </summary>
        [Fact]
        public void ColumnSettingsChooseTheColumnsTheListShows()
        {
            IColumnShowsSetService columns = ObjectGetter.GetService<IColumnShowsSetService>();
            IList<Bill_gridColumn> shown;
            columns.GetColumns("DFH", out shown);
            List<Bill_gridColumn> chosen = new[] { shown.Last(), shown.First() }
                .Select((c, i) => new Bill_gridColumn { Gridcode = "DFH", Gridname = c.Gridname, Columncode = c.Columncode, Columnname = c.Columnname, Sortindex = i }).ToList();

            columns.InsertOrUpdateOrDelete(chosen, "DFH");

            Assert.Equal(chosen.Select(c => c.Columncode).ToArray(), ObjectGetter.GetService<IOrderListService>()
                .GetOrderListColumnAndData(0, 0, -1, string.Empty, -1, 0, 0, 1, -1, -1).billGridColumnList.Select(c => c.Columncode).ToArray());
        }

        /// <summary>
        /// 下载订单 → 按订单编号下载 of an order the platform does not hold, for the mall that a download kept (the dialog, its presenter and the
        /// download service as the registers join them): the download ends with 下载失败订单 on; once the platform holds the order, 下载失败订单
        /// saves it and turns itself off.
        /// </summary>
        [Fact]
        public void TheFailedOrderIsSavedByTheRetryOnceThePlatformHoldsIt()
        {
            Download(2);
            IDownloadOfOrderDetailPresenter presenter = ObjectGetter.GetPresenter<IDownloadOfOrderDetailPresenter>();
            DownloadOfOrderDetailView view = ((jalrero.DDDDOrderPrint.Presenter.DownloadOfOrderDetailPrensenter)presenter).View;
            view.InitialView(ObjectGetter.GetService<IDownloadOfOrderDetailService>().GetShop(), presenter.OrderConditionPrensernter.DisplayView, 1, string.Empty);
            view.Show();
            System.Windows.Forms.Control retry = view.Controls.Find("btnDownFailOrder", true).Single();
            Action<string> click = delegate (string button)
            {
                ((System.Windows.Forms.Button)view.Controls.Find(button, true).Single()).PerformClick();
                Assert.True(((Thread)typeof(DownloadOfOrderDetailView).GetField("thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).Join(30000), "the download did not end");
            };
            ((System.Windows.Forms.RadioButton)view.Controls.Find("rdDownloadByOrderCodes", true).Single()).Checked = true;
            view.Controls.Find("txtOrderCodes", true).Single().Text = "F9";

            click("btnStart");
            Assert.True(retry.Enabled);

            JArray orders = JArray.Parse(_site.Read("pdd", "fds_orders"));
            orders.Add(JObject.Parse(Order("F9", 1, (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds, "\"goods_name\":\"杯子\",\"goods_number\":1")));
            _site.Put("pdd", "fds_orders", orders.ToString());
            click("btnDownFailOrder");

            Assert.Equal(1, Stored("F9").State);
            Assert.False(retry.Enabled);
            presenter.Dispose();
        }

        /// <summary>
        /// 下载订单 → 下载失败订单, then 开始下载 by the order code typed after it: the start downloads that order, not the retry's failed codes.
        /// </summary>
        [Fact]
        public void StartAfterARetryDownloadsTheTypedOrder()
        {
            Download(2);
            IDownloadOfOrderDetailPresenter presenter = ObjectGetter.GetPresenter<IDownloadOfOrderDetailPresenter>();
            DownloadOfOrderDetailView view = ((jalrero.DDDDOrderPrint.Presenter.DownloadOfOrderDetailPrensenter)presenter).View;
            view.InitialView(ObjectGetter.GetService<IDownloadOfOrderDetailService>().GetShop(), presenter.OrderConditionPrensernter.DisplayView, 1, string.Empty);
            view.Show();
            Action<string> click = delegate (string button)
            {
                ((System.Windows.Forms.Button)view.Controls.Find(button, true).Single()).PerformClick();
                Assert.True(((Thread)typeof(DownloadOfOrderDetailView).GetField("thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).Join(30000), "the download did not end");
            };
            ((System.Windows.Forms.RadioButton)view.Controls.Find("rdDownloadByOrderCodes", true).Single()).Checked = true;
            view.Controls.Find("txtOrderCodes", true).Single().Text = "F9";
            click("btnStart");
            click("btnDownFailOrder");

            // F4 lies outside the range downloaded above
            view.Controls.Find("txtOrderCodes", true).Single().Text = "F4";
            click("btnStart");

            Assert.Equal(1, Stored("F4").State);
            presenter.Dispose();
        }

        /// <summary>
        /// 回传发货 (the ship dialog's send, BatchSendItemService.SendItem): the order goes back to the platform with its courier and waybill,
        /// the platform marks it returned, and the tool stores it as 已回传 with that waybill.
        /// </summary>
        [Fact]
        public void ShipReturnsTheWaybillAndStoresTheOrderAsReturned()
        {
            Download(2);
            SetInvokeLabel();
            IBatchSendItemService service = ObjectGetter.GetService<IBatchSendItemService>();
            ManualResetEvent finished = new ManualResetEvent(false);
            List<SendItemStateEntity> states = null;
            service.SendItemFinished += s => { states = s; finished.Set(); };
            Bill_order order = Stored("F1");
            order.Logisticsno = "YT200";
            order.Logisticscompanyid = 3;

            service.SendItem(new List<Bill_order> { order });

            Assert.True(finished.WaitOne(30000), "the ship did not finish");
            Assert.True(states.Single().Success);
            Assert.Equal(2, Stored("F1").State);
            Assert.Equal("YT200", Stored("F1").Logisticsno);
            JObject stored = JArray.Parse(_site.Read("pdd", "fds_orders")).OfType<JObject>().Single(o => (string)o["order_mask_sn"] == "F1");
            Assert.Equal(2, (int)stored["status"]);
            Assert.Equal("YT200", (string)stored["waybill_code"]);
        }

        /// <summary>
        /// 打印发货单 (the delivery-note dialog's print through the print presenter): the report is filled with the order's fields and goes
        /// to the chosen printer; the order is then marked delivery-note printed.
        /// </summary>
        [Fact]
        public void PrintDeliveryWritesTheOrdersFieldsAndMarksItPrinted()
        {
            Download(2);
            WriteTemplate("厂家发货单", "ordernos", "itemName");

            string text = PrintedBy(() => ObjectGetter.GetPresenter<IOrdersPrintPresenter>().DeliveryPrinted(new List<Bill_order> { Stored("F1") }, "打印机1", "厂家发货单", false));

            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("ordernos = F1", text);
            Assert.Contains("itemName = 杯子", text);
            Assert.Equal(1, Stored("F1").Isdeliveryprinted);
        }

        /// <summary>
        /// 打印提货单 (the pick-list print service): the items fill the chosen layout and go to the chosen printer.
        /// </summary>
        [Fact]
        public void PrintPickListWritesTheItemsToTheChosenPrinter()
        {
            WriteTemplate("提货单", "itemName", "nums");

            string text = PrintedBy(() => ObjectGetter.GetService<IGetGoodsPrintService>().GetGoodsPrinted(new List<Bill_orderProduct> { new Bill_orderProduct { Productname = "杯子", Nums = 2 } }, "打印机1", "提货单"));

            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("itemName = 杯子", text);
            Assert.Contains("nums = 2", text);
        }

        /// <summary>
        /// 打印快递单 with a plain (not e-waybill) template: the order keeps the template's courier and the chosen sender, its slip is printed
        /// with the sender and the receiver's area, and it is marked express-slip printed.
        /// </summary>
        [Fact]
        public void PrintExpressSlipKeepsTheCourierAndSenderAndMarksItPrinted()
        {
            Download(2);
            _db.Insert(new Bill_deliveryAddress { Contact = "李四", Province = "浙江省", City = "杭州市", District = "滨江区", Streetaddress = "江南大道1号", Isdefault = true });
            int sender = _db.GetFristEntityByWhere<Bill_deliveryAddress>("contact={0}", "李四").Id;
            WriteTemplate("厂家快递单", "senderName", "receiverAddress");
            Bill_order order = Stored("F1");
            order.Deliveryaddressid = sender;
            Sys_shipTemplate template = new Sys_shipTemplate { Id = 1, Shipcompanyid = 3, Shipcompanyname = "圆通速递", ShipTemplateName = "厂家快递单", Width = 2300, Height = 1270 };

            string text = PrintedBy(() => ObjectGetter.GetPresenter<IOrdersPrintPresenter>().LogisticsPrinted(new List<Bill_order> { order }, template, "打印机2", false));

            Assert.Contains("Printer: 打印机2", text);
            Assert.Contains("senderName = 李四", text);
            Assert.Contains("浙江省 杭州市 西湖区", text);
            Bill_order printed = Stored("F1");
            Assert.Equal(1, printed.Islogisticsprinted);
            Assert.Equal("圆通速递", printed.Logisticscompany);
            Assert.Equal(sender, printed.Deliveryaddressid);
        }

        /// <summary>
        /// 导出订单: the export table holds a row for the chosen order's product line with its fields by their export names.
        /// </summary>
        [Fact]
        public void ExportGivesTheChosenOrdersLineWithItsFields()
        {
            Download(2);

            DataTable table = ObjectGetter.GetService<IExportOrderService>().GetExportOrderTable(new List<int> { Stored("F1").Id });

            DataRow row = table.Rows.Cast<DataRow>().Single();
            Assert.Equal("F1", row["订单编号"]);
            Assert.Equal("杯子", row["商品名称"]);
        }

        /// <summary>
        /// 导出订单 with one shop on the export allow list (PDDExportWhiteName): that shop's buyer name is exported in full, while an order
        /// of another shop of the same platform in the same export stays masked.
        /// </summary>
        [Fact]
        public void ExportMasksTheBuyerOfAShopNotOnTheAllowList()
        {
            Shell.OtherShops.Add(new Renrafen.ToolBox.DbEntity.Sys_shop { Id = 2, Name = "factory9002", Sysid = 57, UserId = 9002 });
            Shell.SysConfig["AppConfig/PDD/PDDExportWhiteName"] = "9001";
            foreach (int shop in new[] { 1, 2 })
            {
                string code = "W" + shop;
                _db.Insert(new Bill_order { Ordercode = code, Shopid = shop, Receivername = "张三丰", Isdelete = 0 });
                _db.Insert(new Bill_orderProduct { Bill_order_id = Stored(code).Id, Ordercode = code, Productname = "杯子", Nums = 1 });
            }

            DataTable table = ObjectGetter.GetService<IExportOrderService>().GetExportOrderTable(new List<int> { Stored("W1").Id, Stored("W2").Id });

            Dictionary<string, string> names = table.Rows.Cast<DataRow>().ToDictionary(r => (string)r["订单编号"], r => (string)r["收货人姓名"]);
            Assert.Equal("张三丰", names["W1"]);
            Assert.Equal("张**", names["W2"]);
        }

        /// <summary>
        /// 淘宝、拼多多订单迁移: the tool's orders and their product lines are copied into the new order database DB/nsdata.db, which gets the
        /// tool's tables when it has none.
        /// </summary>
        [Fact]
        public void MigrationCopiesTheOrdersIntoTheNewOrderDatabase()
        {
            Download(2);
            string target = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(BatchMigrationOrderListService).Assembly.Location), "DB"), "nsdata.db");
            File.Delete(target);
            SetInvokeLabel();
            IBatchMigrationOrderListService service = ObjectGetter.GetService<IBatchMigrationOrderListService>();
            ManualResetEvent finished = new ManualResetEvent(false);
            service.UpdateFinished += delegate { finished.Set(); };

            service.InsertOrderList();

            // Its finish event first comes when the orders are copied; the product lines follow on the same worker.
            Assert.True(finished.WaitOne(30000), "the migration did not finish");
            Session db = new Session(DbTypeEnum.Sqlite, "Data Source=" + target);
            Assert.Equal(new[] { "F1", "F2", "F3" }, db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).OrderBy(c => c).ToArray());
            Assert.True(SpinWait.SpinUntil(() => db.GetEntityListByWhere<Bill_orderProduct>("1=1").Count == 3, 30000), "the product lines were not copied");
            // the worker goes on with the other tables: its end, before the tool's folder is removed
            Thread worker = ((Dictionary<int, Thread>)typeof(BatchMigrationOrderListService).GetField("_threadList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Values.Last();
            Assert.True(SpinWait.SpinUntil(() => !worker.IsAlive, 30000), "the migration did not end");
        }
    }
}
