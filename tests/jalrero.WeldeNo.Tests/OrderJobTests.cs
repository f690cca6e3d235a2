using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autofac;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.DbEntity.ViewEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;
// The tests start the shell into the static ObjectGetter container and the tool's one database: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.WeldeNo.Tests
{
    /// <summary>
    /// The tool's jobs as the shell runs them: the shell's container, database and ToolServer with the registers of the tool and of the
    /// modules it ships, then the tool's own start (ToolView.InitialTool: its ToolPresenter makes the tool's database from UpdateDbSql
    /// and runs its column and field set-up), then its presenters and services.
    /// </summary>
    public partial class OrderJobTests
    {
        /// <summary>
        /// 录入订单: an order entered through the order entry presenter is listed under 待打印(快递单) and, once its express slip is marked
        /// printed, under 已打印(快递单) only; an abandoned order shows under 已作废订单 only.
        /// </summary>
        [Fact]
        public void AnEnteredOrderIsListedByItsPrintState()
        {
            StartShellWithTool();
            string code = EnterOrder("张三", "杯子", 2);
            string abandoned = EnterOrder("李四", "盘子", 1);
            IOrderListService list = ObjectGetter.GetService<IOrderListService>();
            int id = list.GetOrderByOrderCode(code).Id;
            list.AbandonOrder(new List<int> { list.GetOrderByOrderCode(abandoned).Id });

            Assert.Contains(code, Listed(list, 0));
            Assert.DoesNotContain(abandoned, Listed(list, 0));
            Assert.DoesNotContain(code, Listed(list, 1));

            Assert.True(list.SetLogistiscOrDeliveryPrintState(new List<int> { id }, true, true));
            Assert.DoesNotContain(code, Listed(list, 0));
            Assert.Contains(code, Listed(list, 1));
            Assert.Contains(abandoned, Listed(list, 4));
            Assert.DoesNotContain(code, Listed(list, 4));
        }

        /// <summary>
        /// 设置为已打印快递单 (right-click) on an abandoned order chosen under 已作废订单: the tool refuses (选择的订单中包含有已作废的订单…), and
        /// the order's row keeps the print state that the database keeps.
        /// </summary>
        [Fact]
        public void SettingAnAbandonedOrderPrintedLeavesItsRowAsStored()
        {
            StartShellWithTool();
            string abandoned = EnterOrder("郑十一", "花瓶", 1);
            IOrderListService service = ObjectGetter.GetService<IOrderListService>();
            service.AbandonOrder(new List<int> { service.GetOrderByOrderCode(abandoned).Id });
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                ((ComboBox)list.Controls.Find("cmbOrderState", true).Single()).SelectedValue = "4";
                Choose(list, abandoned);
                DataGridViewRow row = list.dgvOrderList.SelectedRows.Cast<DataGridViewRow>().Single();
                object shown = row.Cells["isLogisticsPrinted"].Value;

                Answer(DialogResult.OK);
                Item(list, "tsSetLogisticsPrinted").PerformClick();

                Assert.Equal(0, service.GetOrderByOrderCode(abandoned).Islogisticsprinted);
                Assert.Equal(shown, row.Cells["isLogisticsPrinted"].Value);
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// The tool's start on a fresh install (the shipped Update/updateConfig.xml, no upgrade done yet) runs no 4.3.2 upgrade: the kept
        /// waybill start numbers (bill_logisticsNo) stay as they are over two more starts.
        /// </summary>
        [Fact]
        public void StartsOfAFreshInstallLeaveTheKeptWaybillNumbersAsTheyAre()
        {
            StartShellWithTool();
            ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "43200", "");
            Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            db.ExecuteNonQuery("delete from bill_logisticsNo");
            db.ExecuteNonQuery("insert into bill_logisticsNo (logisticsTmpId, logisticsTmpName, curLogisticsNo, autoAdd) values (1, '顺丰速运', '100000000002', 1)");

            StartShellWithTool();
            StartShellWithTool();

            Assert.Equal("顺丰速运:100000000002", string.Join(",", db.GetDataTable("select logisticsTmpName, curLogisticsNo from bill_logisticsNo").Rows.Cast<System.Data.DataRow>().Select(r => r[0] + ":" + r[1])));
        }

        /// <summary>
        /// 打印发货单: the delivery-note print service fills the template's fields from an entered order (receiver, order number, product,
        /// count) and prints it through Grid++Report to the chosen printer (the print stand-in writes it under Print/).
        /// </summary>
        [Fact]
        public void AnEnteredOrdersDeliveryNoteIsPrinted()
        {
            StartShellWithTool();
            string code = EnterOrder("王五", "花瓶", 3);
            Bill_order order = ObjectGetter.GetService<IOrderListService>().GetOrderByOrderCode(code);

            string reportDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(reportDir);
            File.WriteAllText(Path.Combine(reportDir, "自由订单发货单测试.grf"), "<Report><DetailGrid><Field Name=\"receiverName\" DBFieldName=\"receiverName\"/>"
                + "<Field Name=\"ordernos\" DBFieldName=\"ordernos\"/><Field Name=\"itemName\" DBFieldName=\"itemName\"/><Field Name=\"nums\" DBFieldName=\"nums\"/></DetailGrid></Report>");
            IPrintDeleverBaseService print = ObjectGetter.GetService<IPrintDeleverBaseService>();
            grproLib.GridppReport report = new grproLib.GridppReport();
            var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };
            report.FetchRecord += () => print.ReportFetchRecord(report, orders);
            string printDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print");
            DateTime before = DateTime.Now.AddSeconds(-1);

            print.Print(report, "打印机2", "自由订单发货单测试");

            string text = File.ReadAllText(Directory.GetFiles(printDir).Where(f => File.GetLastWriteTime(f) >= before).OrderBy(File.GetLastWriteTime).Last());
            Assert.Contains("Printer: 打印机2", text);
            Assert.Contains("receiverName = 王五", text);
            Assert.Contains("ordernos = " + code, text);
            Assert.Contains("itemName = 花瓶", text);
            Assert.Contains("nums = 3", text);
        }

        /// <summary>
        /// 打印发货单: a row's 商品金额(已扣运费) (totalFee) is the goods amount less the postage: two items at 10 with postage 5 give 15.
        /// </summary>
        [Fact]
        public void ADeliveryNotesTotalFeeIsTheGoodsAmountLessPostage()
        {
            StartShellWithTool();
            string code = EnterOrder("赵六", "茶杯", 2);
            Bill_order order = ObjectGetter.GetService<IOrderListService>().GetOrderByOrderCode(code);
            order.Postfee = 5;

            string reportDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(reportDir);
            File.WriteAllText(Path.Combine(reportDir, "自由订单发货单金额测试.grf"), "<Report><DetailGrid><Field Name=\"totalFee\" DBFieldName=\"totalFee\"/></DetailGrid></Report>");
            IPrintDeleverBaseService print = ObjectGetter.GetService<IPrintDeleverBaseService>();
            grproLib.GridppReport report = new grproLib.GridppReport();
            var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };
            report.FetchRecord += () => print.ReportFetchRecord(report, orders);
            string printDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print");
            DateTime before = DateTime.Now.AddSeconds(-1);

            print.Print(report, "打印机2", "自由订单发货单金额测试");

            string text = File.ReadAllText(Directory.GetFiles(printDir).Where(f => File.GetLastWriteTime(f) >= before).OrderBy(File.GetLastWriteTime).Last());
            string totalFee = text.Split('\n').Select(l => l.Trim()).First(l => l.StartsWith("totalFee = ")).Substring("totalFee = ".Length);
            Assert.Equal(15m, decimal.Parse(totalFee, System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// 打印发货单 from the list: the list's button opens the print dialog (OrdersPrintPresenter, with its choosers 发货人, 发货单打印机与模板),
        /// whose 打印 prints the chosen order's delivery note through the module's template to Print/; the order keeps its sender and print
        /// number and is marked delivery-note printed, and the list's row carries the mark to the next job (打印快递 saves the rows' orders whole).
        /// </summary>
        [Fact]
        public void TheListsDeliveryNotePrintPrintsAndMarksTheOrder()
        {
            StartShellWithTool();
            string code = EnterOrder("孙八", "茶壶", 4);
            IManageDeleveryService senders = ObjectGetter.GetService<IManageDeleveryService>();
            senders.UpdateOrInsertDeliveryAddresses(new Bill_deliveryAddress { Contact = "发货人甲", Province = "浙江省", City = "杭州市", District = "余杭区", Streetaddress = "文一西路100号" });
            Bill_deliveryAddress sender = senders.GetBillDeliveryAddressesList().Last(a => a.Contact == "发货人甲");
            senders.SetDefult(sender.Id);
            string reportDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(reportDir);
            IOrderListPresenter presenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
            object view = presenter.GetType().GetProperty("View", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter, null);
            OrderListView list = (OrderListView)view.GetType().GetMethod("GetOrderListView").Invoke(view, null);
            Form shell = new Form();
            try
            {
                shell.Controls.Add((Control)view);
                shell.Show();
                presenter.SearchColumnsAndData(new OrderListSearchConditionEntity { orderState = 0, printType = (int)QueryTimeMode.AllTime, combinationSort = "0", pageNum = 1 });
                Choose(list, code);
                DataGridViewRow row = list.dgvOrderList.SelectedRows[0];
                DateTime before = DateTime.Now.AddSeconds(-1);

                Use<DeliveryPrintView>(dialog =>
                {
                    ComboBox printers = (ComboBox)typeof(ChoosePrinterAndTmpView).GetField("cmbPrinter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog.ChoosePrinterAndTmpView1);
                    printers.Items.Add("打印机2");
                    printers.SelectedItem = "打印机2";
                    // the layout of the delivery-note template the dialog chose (the print settings' or the first)
                    File.WriteAllText(Path.Combine(reportDir, ((ComboBox)typeof(ChoosePrinterAndTmpView).GetField("cmbInvoiceTmp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog.ChoosePrinterAndTmpView1)).Text + ".grf"),
                        "<Report><DetailGrid><Field Name=\"receiverName\" DBFieldName=\"receiverName\"/>"
                        + "<Field Name=\"ordernos\" DBFieldName=\"ordernos\"/><Field Name=\"itemName\" DBFieldName=\"itemName\"/></DetailGrid></Report>");
                    dialog.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Button>()).Single(b => b.Text == "打印").PerformClick();
                }, () => Item(list, "tsdPrintDelivery").PerformClick());

                string printDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print");
                string text = File.ReadAllText(Directory.GetFiles(printDir).Where(f => File.GetLastWriteTime(f) >= before).OrderBy(File.GetLastWriteTime).Last());
                Assert.Contains("receiverName = 孙八", text);
                Assert.Contains("ordernos = " + code, text);
                Assert.Contains("itemName = 茶壶", text);
                Bill_order printed = ObjectGetter.GetService<IOrderListService>().GetOrderByOrderCode(code);
                Assert.Equal(1, printed.Isdeliveryprinted);
                Assert.Equal(sender.Id, printed.Deliveryaddressid);
                Assert.False(string.IsNullOrEmpty(printed.Deliveryprintno));
                Assert.Equal(1, ((Bill_order)row.Tag).Isdeliveryprinted);
            }
            finally
            {
                shell.Close();
            }
        }

        /// <summary>
        /// The list's search row at the view's usual size and in the shell's window (the tool's page of the default window and of the
        /// maximised one on a 1280x1024 screen): each of its boxes and buttons is drawn whole (inside the panels that hold it, clear of the
        /// tool bar and the list), and its state box set to 已打印(快递单) lists again an order whose express slip is printed, which the
        /// opening 待打印(快递单) no longer lists.
        /// </summary>
        [Fact]
        public void TheSearchRowIsDrawnAndItsStateBoxListsPrintedOrders()
        {
            StartShellWithTool();
            string code = EnterOrder("吴十", "饭碗", 1);
            IOrderListService service = ObjectGetter.GetService<IOrderListService>();
            service.SetLogistiscOrDeliveryPrintState(new List<int> { service.GetOrderByOrderCode(code).Id }, true, true);
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                ComboBox state = (ComboBox)list.Controls.Find("cmbOrderState", true).Single();
                Control[] others = { list.dgvOrderList, list.Controls.Find("tsMain", true).Single() };
                IEnumerable<Control> rows = new[] { "cmbOrderState", "cmbUnite" }.SelectMany(n => list.Controls.Find(n, true).Single().Parent.Controls.Cast<Control>());
                foreach (Size size in new[] { shell.ClientSize, new Size(1125, 647), new Size(1271, 864) })
                {
                    shell.ClientSize = size;
                    Application.DoEvents();
                    foreach (Control c in rows)
                    {
                        Rectangle r = c.Parent.RectangleToScreen(c.Bounds);
                        for (Control p = c.Parent; p != list; p = p.Parent)
                        {
                            Assert.True(p.RectangleToScreen(p.ClientRectangle).Contains(r), c.Name + " is cut off by " + p.Name + " at " + size);
                        }
                        Assert.DoesNotContain(others, o => o.Parent.RectangleToScreen(o.Bounds).IntersectsWith(r));
                    }
                }
                Assert.DoesNotContain(code, Rows(list));

                state.SelectedValue = "1";

                Assert.Contains(code, Rows(list));
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// 高级查询: the button opens the high-search dialog, whose 确定 with 收货人名称 lists the orders of that receiver only.
        /// </summary>
        [Fact]
        public void TheHighSearchListsTheOrdersItFinds()
        {
            StartShellWithTool();
            string code = EnterOrder("郑十一", "汤锅", 1);
            string other = EnterOrder("冯十二", "锅铲", 1);
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                Use<HighSearchView>(dialog =>
                {
                    ComboBox field = (ComboBox)dialog.Controls.Find("cmbInfoName", true).Single();
                    field.SelectedValue = "receiverName";
                    if (!"receiverName".Equals(field.SelectedValue)) throw new InvalidOperationException("no field 收货人名称");
                    dialog.Controls.Find("txbInfoValue", true).Single().Text = "郑十一";
                    ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                }, () => ((Button)list.Controls.Find("btnHighSearch", true).Single()).PerformClick());

                Assert.Contains(code, Rows(list));
                Assert.DoesNotContain(other, Rows(list));
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// 下一页: with 1 order a page (the key 每页数量 writes and the list's dao pages by), the button lists the second page's order;
        /// 查询 then lists page 1 again.
        /// </summary>
        [Fact]
        public void TheNextPageButtonListsTheSecondPage()
        {
            StartShellWithTool();
            EnterOrder("陈十三", "碟子", 1);
            EnterOrder("褚十四", "碗", 1);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYPage", "ZYPageCount", "1");
            try
            {
                Form shell = null;
                try
                {
                    OrderListView list = StartList(out shell);
                    IList<string> first = Rows(list);

                    ((Button)list.Controls.Find("btnNext", true).Single()).PerformClick();

                    Assert.Single(Rows(list));
                    Assert.NotEqual(first.Single(), Rows(list).Single());
                    Assert.Contains("当前第2页,每页显示1条订单", list.Controls.Find("lblPageMessage", true).Single().Text);

                    ((Button)list.Controls.Find("btnSearch", true).Single()).PerformClick();
                    Assert.Equal(first, Rows(list));
                    Assert.Contains("当前第1页", list.Controls.Find("lblPageMessage", true).Single().Text);
                }
                finally
                {
                    shell?.Close();
                }
            }
            finally
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYPage", "ZYPageCount", "");
            }
        }

        /// <summary>
        /// The list view of the tool's main view as its presenter starts it (its boxes filled, the first search run) in the tool's view, which
        /// sits in a tab page of the shell's tab control before the tool opens and the window shows (MainPresenter.OpenTool at the shell's
        /// start: AddToolView, OpenTool, then ShowUseDialog), shown at the list's designed size (the shell's smallest window).
        /// </summary>
        private static OrderListView StartList(out Form shell)
        {
            shell = new Form { ClientSize = new Size(965, 556) };
            DevExpress.XtraTab.XtraTabControl tabs = new DevExpress.XtraTab.XtraTabControl { Dock = DockStyle.Fill };
            shell.Controls.Add(tabs);
            DevExpress.XtraTab.XtraTabPage page = new DevExpress.XtraTab.XtraTabPage();
            page.Controls.Add(CommonData.ToolView);
            CommonData.ToolView.Dock = DockStyle.Fill;
            CommonData.ToolView.Show();
            tabs.TabPages.Add(page);
            tabs.SelectedTabPage = page;
            IOrderListPresenter presenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
            presenter.Start();
            shell.Show();
            object view = presenter.GetType().GetProperty("View", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter, null);
            OrderListView list = (OrderListView)view.GetType().GetMethod("GetOrderListView").Invoke(view, null);
            Application.DoEvents();
            return list;
        }

        /// <summary>The order codes of the list's rows.</summary>
        private static IList<string> Rows(OrderListView list)
        {
            return list.dgvOrderList.Rows.Cast<DataGridViewRow>().Select(r => (r.Tag as Bill_order)?.Ordercode).ToList();
        }

        /// <summary>
        /// 打印提货单 (the list's right-click menu): the bill-of-loading presenter sums the chosen orders' goods, prints them through the 提货单
        /// template to Print/ and marks each order bill-of-loading printed.
        /// </summary>
        [Fact]
        public void TheBillOfLoadingPrintsTheGoodsAndMarksTheOrders()
        {
            StartShellWithTool();
            string code = EnterOrder("周九", "水壶", 5);
            IOrderListService list = ObjectGetter.GetService<IOrderListService>();
            Bill_order order = list.GetOrderByOrderCode(code);
            string reportDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(reportDir);
            File.WriteAllText(Path.Combine(reportDir, "提货单.grf"), "<Report><DetailGrid><Field Name=\"itemName\" DBFieldName=\"itemName\"/>"
                + "<Field Name=\"nums\" DBFieldName=\"nums\"/></DetailGrid></Report>");
            IList<Bill_orderProduct> goods = ObjectGetter.GetService<IBillOfLoadingService>().GetBillProdect(new List<Bill_order> { order });
            DateTime before = DateTime.Now.AddSeconds(-1);

            ObjectGetter.GetPresenter<IBillOfLoadingPresenter>().Print(goods, "打印机3");

            string printDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print");
            string text = File.ReadAllText(Directory.GetFiles(printDir).Where(f => File.GetLastWriteTime(f) >= before).OrderBy(File.GetLastWriteTime).Last());
            Assert.Contains("itemName = 水壶", text);
            Assert.Contains("nums = 5", text);
            Assert.Equal(1, list.GetOrderByOrderCode(code).IsBillOfLoadingPrinted);
        }

        /// <summary>
        /// The order list's 仅显示数量大于1的订单 / 仅显示数量等于1订单 (the unite box's values 2 and 3, OrderListUnite Good/Bad) keep the orders of
        /// more than one piece, or of one piece, to themselves.
        /// </summary>
        [Fact]
        public void TheListKeepsOrdersByTheirPieceCountWhenAsked()
        {
            StartShellWithTool();
            string two = EnterOrder("赵六", "勺子", 2);
            string one = EnterOrder("钱七", "筷子", 1);
            IOrderListService list = ObjectGetter.GetService<IOrderListService>();

            IList<string> many = Listed(list, -1, 2);
            IList<string> single = Listed(list, -1, 3);

            Assert.Contains(two, many);
            Assert.DoesNotContain(one, many);
            Assert.Contains(one, single);
            Assert.DoesNotContain(two, single);
        }

        /// <summary>
        /// The order codes of the list of one state (所有订单 -1, 待打印(快递单) 0, 已打印(快递单) 1 ... 已作废订单 4) of the tool's own orders, with
        /// the unite box's choice (0: all).
        /// </summary>
        private static IList<string> Listed(IOrderListService list, int orderState, int unite = 0)
        {
            OrderListSearchConditionEntity condition = new OrderListSearchConditionEntity
            {
                shopId = 0, orderState = orderState, printType = (int)QueryTimeMode.AllTime, unite = unite, combinationSort = "0", sortingStyle = 0, pageNum = 1
            };
            return list.GetOrderListColumnAndData(condition).billOrderList.Select(o => o.Ordercode).ToList();
        }

        /// <summary>The row index of each entered order, so that two orders entered within one millisecond get different codes.</summary>
        private static int entered;

        /// <summary>
        /// An order with one product entered as the order entry view hands it to its presenter (a new order code, not printed; the product
        /// with no refund state, as the entry presenter builds it).
        /// </summary>
        private static string EnterOrder(string receiver, string product, int nums)
        {
            Bill_order order = new Bill_order
            {
                Ordercode = CommonHelper.GetNewOrderCode(++entered), Receivername = receiver, Receivermobile = "13800000001", Nums = nums,
                Receiverdistrict = "浙江省 杭州市 西湖区", Receiverstreetaddress = "文三路1号", Tradetime = DateTime.Now, Isdelete = 0,
                Isdeliveryprinted = 0, Islogisticsprinted = 0
            };
            Bill_orderProduct item = new Bill_orderProduct { Ordercode = order.Ordercode, Productname = product, Nums = nums, Price = 10 };
            ObjectGetter.GetPresenter<IOrderEnterPresenter>().InsertBillOrderAndProduct(
                new Dictionary<string, Bill_order> { { "1", order } }, new Dictionary<string, IList<Bill_orderProduct>> { { "1", new List<Bill_orderProduct> { item } } });
            return order.Ordercode;
        }

        /// <summary>
        /// The shell started in this test's folder, the tool's and its modules' registers run into its container, then the tool's start.
        /// </summary>
        private static void StartShellWithTool()
        {
            Directory.CreateDirectory(Path.Combine(AppConfig.CurrentDomainDirectory, "DB"));
            Assembly shell = Assembly.Load("Renrafen.ToolBox");
            IContainer container = (IContainer)Call(shell.GetType("Renrafen.ToolBox.Program"), "BuildContainer");
            ObjectGetter.Container = container;
            Type programPresenter = shell.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            Call(programPresenter, "SetupDatabase");
            Call(programPresenter, "InitialToolServer");
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")
                .Where(f => Path.GetFileName(f).StartsWith("Jalrero.OrderCommon.") || Path.GetFileName(f) == "jalrero.WeldeNo.dll"))
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(Assembly.Load(AssemblyName.GetAssemblyName(file))).Build(container);
            }
            IList<ToolBaseDataTypeEnum> baseData;
            new ToolView { Code = "ZYORDER" }.InitialTool(out baseData);
        }

        private static object Call(Type type, string method)
        {
            return type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
    }
}
