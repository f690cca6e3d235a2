using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.DDOrderPrint.Common;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.DbEntity.Enum;
using jalrero.DDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDOrderPrint.IPresenter;
using jalrero.DDOrderPrint.IService;
using jalrero.DDOrderPrint.Presenter;
using jalrero.DDOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.DDOrderPrint.Tests
{
    /// <summary>
    /// The jobs of the tool's order list, its dialogs and its printing, through the presenters and services its registers put in the shell's
    /// container (the fixture of DdJobTests), on the orders its download brings from the marketplace stand-in.
    /// </summary>
    public sealed partial class DdJobTests
    {
        private IList<Bill_order> DownloadAll(params string[] orders)
        {
            if (orders.Length > 0)
            {
                _market.Put("dangdang", "orders", "[" + string.Join(",", orders) + "]");
            }
            Assert.True(DownloadByCreateTime("9999").IsOk);
            return _db.GetEntityListByWhere<Bill_order>("1=1 order by ordercode");
        }

        private static OrderListSearchConditionEntity Condition(OrderListStateEnum state)
        {
            return new OrderListSearchConditionEntity { orderState = (int)state, printState = -1, orderTimeValue = -1, shipCompanyId = -1, unite = -1 };
        }

        private static string[] Codes(IEnumerable<Bill_order> orders)
        {
            return orders.Select(o => o.Ordercode).OrderBy(c => c).ToArray();
        }

        /// <summary>
        /// A Grid++Report template of the order modules' folder (Tool/ORDERCOMMON/Report, where the print services load it by name).
        /// </summary>
        private static void WriteTemplate(string name, params string[] fields)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, name + ".grf"), "<Report><DetailGrid>" + string.Concat(fields.Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");
        }

        private static string[] PrintedFiles(Action print)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(dir);
            string[] before = Directory.GetFiles(dir);
            print();
            return Directory.GetFiles(dir).Except(before).OrderBy(f => f).Select(File.ReadAllText).ToArray();
        }

        private string Printer
        {
            get { return ObjectGetter.GetService<IPrintSetService>().GetCurrentPrinters().FirstOrDefault() ?? string.Empty; }
        }

        /// <summary>
        /// The tool opened as the shell opens it (its view in a tab page of the shell's tab control, MainView.AddToolView, then OpenTool) lists
        /// the orders waiting for delivery, and at the page's size in the shell's default window and in the maximised one (1280x1024 screen)
        /// the search row's boxes and buttons (排序, 查询, 漏单查询 among them) and the list lie whole inside the page, 高级查询 beside 漏单查询.
        /// </summary>
        [Fact]
        public void OpeningTheTool_ShowsTheShopsOrdersWaitingForDelivery()
        {
            DownloadAll();
            Form shell = new Form { ClientSize = new Size(1125, 647) };
            DevExpress.XtraTab.XtraTabControl tabs = new DevExpress.XtraTab.XtraTabControl { Dock = DockStyle.Fill };
            shell.Controls.Add(tabs);
            DevExpress.XtraTab.XtraTabPage page = new DevExpress.XtraTab.XtraTabPage();
            page.Controls.Add(CommonData.ToolView);
            CommonData.ToolView.Dock = DockStyle.Fill;
            CommonData.ToolView.Show();
            tabs.TabPages.Add(page);
            shell.Show();

            ObjectGetter.GetPresenter<IToolPresenter>().OnOpenTool();
            Application.DoEvents();

            OrderListView view = (OrderListView)CommonData.ToolView.GetCurrentDisplayView();
            DataGridView grid = (DataGridView)typeof(OrderListView).GetField("dgvOrderList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            Assert.Equal(new[] { "D3001" }, Codes(grid.Rows.Cast<DataGridViewRow>().Select(r => (Bill_order)r.Tag)));
            IEnumerable<Control> shown = view.Controls.Find("btnSearch", true).Single().Parent.Controls.Cast<Control>().Concat(new[] { grid });
            foreach (Size size in new[] { new Size(1125, 647), new Size(1271, 864) })
            {
                shell.ClientSize = size;
                Application.DoEvents();
                foreach (Control c in shown)
                {
                    Rectangle r = c.Parent.RectangleToScreen(c.Bounds);
                    for (Control p = c.Parent; p != shell; p = p.Parent)
                    {
                        Assert.True(p.RectangleToScreen(p.ClientRectangle).Contains(r), c.Name + " is cut off by " + p.Name + " at " + size);
                    }
                }
                // 高级查询, which its designer puts in 漏单查询's cell (Mono laid it out 1 px wide in a 2 px column of the panel), lies whole beside
                // 漏单查询, and a click at its middle reaches it
                Control high = view.Controls.Find("btnHighSearch", true).Single();
                Control missed = view.Controls.Find("btnSearchMissedOrder", true).Single();
                Assert.True(high.Width >= 70 && high.Top == missed.Top && high.Left >= missed.Right, "高级查询 at " + high.Bounds + ", 漏单查询 at " + missed.Bounds);
                Point middle = high.Parent.PointToScreen(new Point(high.Left + high.Width / 2, high.Top + high.Height / 2));
                Control hit = page;
                for (Control child = hit; child != null; child = hit.GetChildAtPoint(hit.PointToClient(middle)))
                {
                    hit = child;
                }
                Assert.Same(high, hit);
            }
            shell.Close();
        }

        /// <summary>
        /// The list's state box takes Dangdang's states (已发货: shipped and delivered), several codes at once, and the orders of one receiver.
        /// </summary>
        [Fact]
        public void TheListsConditions_SelectByDangdangState_ByCodes_AndTheOrdersOfOneReceiver()
        {
            DownloadAll(Order("D3001", "101", 30), Order("D3002", "300", 20), Order("D3005", "400", 25), Order("D3006", "101", 40),
                Order("D3007", "101", 50).Replace("王五", "赵六"));
            IOrderListService list = ObjectGetter.GetService<IOrderListService>();

            Assert.Equal(new[] { "D3002", "D3005" }, Codes(list.GetOrderListColumnAndData(Condition(OrderListStateEnum.Sent)).billOrderList));
            OrderListSearchConditionEntity byCodes = Condition(OrderListStateEnum.All);
            byCodes.keyWord = "D3002,D3007";
            Assert.Equal(new[] { "D3002", "D3007" }, Codes(list.GetOrderListColumnAndData(byCodes).billOrderList));
            OrderListSearchConditionEntity mergeable = Condition(OrderListStateEnum.WaitSend);
            mergeable.unite = 1;
            OrderGridColumnAndDataEntity waiting = list.GetOrderListColumnAndData(mergeable);
            Assert.Equal(new[] { "D3001", "D3006" }, Codes(waiting.billOrderList));
            Assert.Contains(waiting.billGridColumnList, c => c.Gridcode == "DFH" && c.Columncode == "orderCode");
        }

        [Fact]
        public void TheOrderDetailsNoteAndFlag_AreSavedWithTheOrder()
        {
            Bill_order order = DownloadAll().First(o => o.Ordercode == "D3001");
            IOrderListPresenter presenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
            order.Orderremark = "送书签";
            order.Orderremarkflag = (int)RemarkColorEnum.红色;

            Assert.True(presenter.SaveOrderDetail(order));

            Bill_order saved = _db.GetEntityByKey<Bill_order>(order.Id);
            Assert.Equal("送书签", saved.Orderremark);
            Assert.Equal((int)RemarkColorEnum.红色, saved.Orderremarkflag);
        }

        /// <summary>
        /// The express-slip print as its dialog runs it: the default sender and the print settings' template with its next waybill number.
        /// </summary>
        private OrdersPrintPresenter StartExpressSlipPrint(IList<Bill_order> orders, Sys_shipTemplate template = null)
        {
            _db.Insert(new Bill_deliveryAddress { Contact = "李发货", Mobile = "13900000000", Province = "上海", City = "上海市", District = "青浦区", Streetaddress = "华新镇1号", Isdefault = true, Modifytime = DateTime.Now });
            IShipTmpAndLogisticNoPresenter shipTemplates = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>();
            template = template ?? shipTemplates.GetAllShipTemplate(true).First(t => !t.IsDzmd);
            ObjectGetter.GetService<IPrintSetService>().SavePrintSet(new Bill_printSet { Logisticsprinters = Printer, Defaultlogisticsid = template.Id, Modifytime = DateTime.Now });
            shipTemplates.SaveShipTmpLogisticNo(new Bill_logisticsNo { Logisticstmpid = template.Id, Logisticstmpname = template.ShipTemplateName, Printers = Printer, Curlogisticsno = "SF0009", Autoadd = 1, Modifytime = DateTime.Now });
            WriteTemplate(template.ShipTemplateName, "receiverName", "senderName", "logisticsNo");
            OrdersPrintPresenter print = (OrdersPrintPresenter)ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
            LogisticsSinglePrintView dialog = new LogisticsSinglePrintView { Presenter = print };
            print.ChooseSalerPresenter.Start(dialog.ChooseSalerView1, orders.Select(o => o.Shopid).ToList());
            print.ShipTmpAndLogisticNoPresenter.Start(dialog.ShipTmpAndLogisticNoView, true, false, false);
            return print;
        }

        [Fact]
        public void ExpressSlips_PrintThroughTheToolsPrintService_WithTheTemplatesNextWaybillNumbers_AndAMissedOneIsFoundByItsPage()
        {
            IList<Bill_order> orders = DownloadAll(Order("D3001", "101", 30), Order("D3006", "101", 40).Replace("王五", "赵六"));
            OrdersPrintPresenter print = StartExpressSlipPrint(orders);
            string error = null;

            string text = PrintedFiles(() => error = print.LogisticsPrinted(orders, false)).Single();

            Assert.Empty(error);
            Assert.Contains("senderName = 李发货", text);
            Assert.Contains("receiverName = 赵六", text);
            IList<Bill_order> printed = _db.GetEntityListByWhere<Bill_order>("islogisticsprinted = 1 order by ordercode");
            Assert.Equal(new[] { "SF0009", "SF0010" }, printed.Select(o => o.Logisticsno).ToArray());
            Assert.Equal("SF0011", ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>().GetLogisticsNoByTemplateId(printed[0].Logisticsprinttmpid, printed[0].Logisticsprinter).Curlogisticsno);
            IOrderListService list = ObjectGetter.GetService<IOrderListService>();
            Assert.Equal(new[] { "D3006" }, Codes(list.GetOrdersByPrintBatch(list.GetPrintBatchTimes().Single(), "2")));
        }

        [Fact]
        public void DeliveryNotes_OfOneReceiverMerge_AndTheOrdersAreMarkedPrinted()
        {
            IList<Bill_order> orders = DownloadAll(Order("D3001", "101", 30), Order("D3006", "101", 40));
            OrdersPrintPresenter print = StartExpressSlipPrint(orders);
            DeliveryPrintView dialog = new DeliveryPrintView { Presenter = print };
            print.ChoosePrinterAndTmpPresenter.Start(dialog.ChoosePrinterAndTmpView1);
            WriteTemplate(print.ChoosePrinterAndTmpPresenter.InvoiceTmp, "ordernos", "receiverName", "itemName");

            string text = PrintedFiles(() => print.DeliveryPrinted(orders, true)).Single();

            Assert.Contains("ordernos = D3001,D3006", text);
            Assert.Contains("itemName = 算法导论", text);
            Assert.All(_db.GetEntityListByWhere<Bill_order>("1=1"), o => Assert.Equal(1, o.Isdeliveryprinted));
        }

        [Fact]
        public void BillOfLoading_SumsTheSameBookOfTheOrders_AndMarksThemPrinted()
        {
            IList<Bill_order> orders = DownloadAll(Order("D3001", "101", 30), Order("D3006", "101", 40));
            WriteTemplate("提货单", "productName", "nums", "orderCodes");

            string text = PrintedFiles(() => ObjectGetter.GetPresenter<IBillOfLoadingPresenter>().Print(orders, Printer, false)).Single();

            Assert.Contains("productName = 算法导论", text);
            Assert.Contains("nums = 2", text);
            Assert.Matches("orderCodes = (D3001,D3006|D3006,D3001)", text);
            Assert.All(_db.GetEntityListByWhere<Bill_order>("1=1"), o => Assert.Equal(1, o.IsBillOfLoadingPrinted));
        }

        [Fact]
        public void Ship_ThroughTheShipDialogsPresenter_MarksTheOrderShippedHereAndOnDangdang()
        {
            Bill_order order = DownloadAll().First(o => o.Ordercode == "D3001");
            order.Logisticscompanyid = 2;
            order.Logisticsno = "YT0003";

            List<SendItemStateEntity> states = new BatchSendItemPresenter(ObjectGetter.GetService<IOrderListService>(), ObjectGetter.GetService<IShipTemplateService>())
                .Send(new List<Bill_order> { order }, 1, null);

            Assert.True(states.Single().Success, states.Single().Errors);
            Assert.Equal((int)OrderStateEnum.Sent, _db.GetEntityByKey<Bill_order>(order.Id).State);
            Assert.Equal("300", (string)MarketOrder("D3001")["OrderState"]);
        }

        [Fact]
        public void Export_WritesTheExportFieldsOfTheChosenOrders()
        {
            Bill_order order = DownloadAll().First(o => o.Ordercode == "D3001");

            System.Data.DataRow row = ObjectGetter.GetService<IOrderListService>().GetExportOrderTable(new[] { order.Id }).Rows.Cast<System.Data.DataRow>().Single();

            Assert.Equal("D3001", row["订单编号"]);
            Assert.Equal("等待发货", row["订单状态"]);
            Assert.Equal("王五", row["收货人姓名"]);
        }

        [Fact]
        public void Delete_RemovesTheOrdersWithTheirBooks_AndTheHistoryDeleteOnlyTheOlderOnes()
        {
            IList<Bill_order> orders = DownloadAll(Order("D3001", "101", 30), Order("D3006", "101", 60 * 20), Order("D3007", "101", 60 * 22));

            ObjectGetter.GetService<IOrderListService>().DeleteOrders(new[] { orders[0].Id });
            int deleted = ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>().Delete(DateTime.Now.AddHours(-21), 0);

            Assert.Equal(1, deleted);
            Assert.Equal(new[] { "D3006" }, Codes(_db.GetEntityListByWhere<Bill_order>("1=1")));
            Assert.Equal(new[] { "D3006" }, _db.GetEntityListByWhere<Bill_orderProduct>("1=1").Select(p => p.Ordercode).ToArray());
        }

        [Fact]
        public void SenderInfo_IsKeptWithTheOrders_AndAsTheirShopsDefaultSender()
        {
            IList<Bill_order> orders = DownloadAll();
            Bill_deliveryAddress sender = new Bill_deliveryAddress { Contact = "李发货", Province = "上海", Modifytime = DateTime.Now };
            ObjectGetter.GetService<IOrderListService>().SaveDeliveryAddress(sender);

            ObjectGetter.GetPresenter<IBatchEditSalerInfoPresenter>().Save(orders, sender, true);

            Assert.All(_db.GetEntityListByWhere<Bill_order>("1=1"), o => Assert.Equal(sender.Id, o.Deliveryaddressid));
            Assert.Equal("李发货", ObjectGetter.GetService<IChooseDiffPeopleService>().GetDefaultAddressByShopId(_shop.Id).Contact);
        }

        [Fact]
        public void ColumnSettings_AreTheListsColumnsInTheirOrder()
        {
            IColumnShowsSetPresenter columns = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>();
            columns.Save(new List<Bill_gridColumn>
            {
                new Bill_gridColumn { Gridname = "待发货订单", Gridcode = "DFH", Columnname = "运单号", Columncode = "logisticsNo", Sortindex = 0 },
                new Bill_gridColumn { Gridname = "待发货订单", Gridcode = "DFH", Columnname = "订单编号", Columncode = "orderCode", Sortindex = 1 }
            }, "DFH");

            IList<Bill_gridColumn> shown = ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(Condition(OrderListStateEnum.WaitSend)).billGridColumnList;

            Assert.Equal(new[] { "logisticsNo", "orderCode" }, shown.Select(c => c.Columncode).ToArray());
        }

        /// <summary>
        /// The e-waybill module the tool ships with a kdniao member and its Yunda account (as 快递鸟注册 and 快递账号设置 keep them), and the
        /// system e-waybill template for Yunda.
        /// </summary>
        private Sys_shipTemplate KdniaoYundaEwaybill()
        {
            // the order modules' tables as their start (Jalrero.OrderCommon.Common.CommonData.Initial) makes them in the tool's database
            Type updateDbSql = typeof(Jalrero.OrderCommon.Common.CommonData).Assembly.GetType("Jalrero.OrderCommon.Common.UpdateDbSql");
            ToolServer.UpgradeToolDb.UpgardeToolDb("DANGDANGORDER", CommonData.ConnString, (string)updateDbSql.GetMethod("GetUpdateSql").Invoke(null, null));
            updateDbSql.GetMethod("UpdataDBStructure").Invoke(null, new object[] { _db });
            _market.Put("kdniao", "members", "[{\"MemberCode\":\"dd\",\"EBusinessID\":\"1300001\",\"AppKey\":\"k-1300001\"}]");
            _market.Put("kdniao", "accounts", "[{\"ShipperCode\":\"YUNDA\",\"CustomerName\":\"yd-kdn\",\"CustomerPwd\":\"yd-pwd\",\"Balance\":5}]");
            foreach (string[] config in new[] { new[] { "KdnAccounts", "EBusinessID", "1300001" }, new[] { "KdnAccounts", "AppKey", "k-1300001" }, new[] { "KdnAccounts", "yd-kdn_EBusinessID", "1300001" },
                new[] { "KdnAccounts", "yd-kdn_AppKey", "k-1300001" }, new[] { "kdDefaultInfo", "ydAccount", "1" }, new[] { "kdInfo", "ydAccount", "yd-kdn" }, new[] { "kdInfo", "ydPassword", "yd-pwd" } })
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", config[0], config[1], config[2]);
            }
            Sys_shipTemplate template = new Sys_shipTemplate { ShipTemplateName = "系统-电子面单-韵达快递", Shipcompanyid = 12, Shipcompanyname = "韵达快递", IsDzmd = true, Show = true, Modifytime = DateTime.Now };
            _db.Insert(template);
            return _db.GetFristEntityByWhere<Sys_shipTemplate>("shipTemplateName={0}", template.ShipTemplateName);
        }

        [Fact]
        public void EwaybillNumbers_ComeFromKdniaoForAnEwaybillTemplate_AndAreKeptWithTheOrder()
        {
            KdniaoYundaEwaybill();
            Bill_order order = DownloadAll().First(o => o.Ordercode == "D3001");
            _db.Insert(new Bill_deliveryAddress { Contact = "李发货", Mobile = "13900000000", Province = "上海", City = "上海市", District = "青浦区", Streetaddress = "华新镇1号", Isdefault = true, Modifytime = DateTime.Now });
            order.Logisticscompanyid = 12;
            order.Logisticsprinttmpname = "系统-电子面单-韵达快递";
            order.Deliveryaddressid = _db.GetFristEntityByWhere<Bill_deliveryAddress>("contact={0}", "李发货").Id;
            order.Islogisticsprinted = 1;
            _db.UpdateByKey(order);
            IList<Bill_order> updated = new List<Bill_order>();

            Assert.Empty(ObjectGetter.GetPresenter<IOrdersPrintPresenter>().GetNewDzmdCodeLogic(new List<Bill_order> { order }, ref updated));

            string number = _db.GetEntityByKey<Bill_order>(order.Id).Logisticsno;
            Assert.False(string.IsNullOrEmpty(number));
            Assert.Contains(number, _market.Read("kdniao", "waybills"));
        }
    }
}
