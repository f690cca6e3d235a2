using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.PDDOrderPrint.Tests
{
    /// <summary>
    /// The list's presenter as the list view sees it: each call is noted by its job's name and answered with its type's plain value
    /// (确定 for a notice; an order asked for by id or code: the list's, else a new one of that code).
    /// </summary>
    internal class PresenterCalls : RealProxy
    {
        public readonly List<string> Calls = new List<string>();
        private readonly IList<Bill_order> _orders;

        public PresenterCalls(IList<Bill_order> orders) : base(typeof(IOrderListPresenter))
        {
            _orders = orders;
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            Calls.Add(call.MethodName);
            Type type = ((MethodInfo)call.MethodBase).ReturnType;
            object result = type == typeof(DialogResult) ? (object)DialogResult.OK : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            if (type == typeof(Bill_order))
            {
                result = _orders.FirstOrDefault(o => o.Id.Equals(call.Args[0]) || o.Ordercode.Equals(call.Args[0])) ?? new Bill_order { Ordercode = call.Args[0].ToString() };
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    /// <summary>
    /// The shell's base data with its couriers (sys_shipCompany of toolboxdata.sql), the rest as the tests' shell gives it.
    /// </summary>
    internal class ShipCompanies : RealProxy
    {
        private readonly IBaseData _shell = ToolServer.BaseData;

        public ShipCompanies() : base(typeof(IBaseData)) { }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            object result = call.MethodName == "GetShipCompanyList"
                ? new List<Sys_shipCompany> { new Sys_shipCompany { Id = 4, Name = "中通快递" }, new Sys_shipCompany { Id = 10, Name = "顺丰速运" } }
                : call.MethodBase.Invoke(_shell, call.Args);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    public partial class ListJobTests
    {
        /// <summary>
        /// A user who answers each window the jobs open, once, from the window's own message loop: the given answer for the window it names, a
        /// message box with its first button, the list's merge question (合并打印) with 是 and the search's merge question with 否.
        /// </summary>
        private static Timer User(Form shell, Func<Form, bool> answer)
        {
            HashSet<Form> answered = new HashSet<Form>();
            Timer user = new Timer { Interval = 100 };
            user.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != shell && f.Visible && f.Modal && answered.Add(f)).ToList())
                {
                    form.BeginInvoke((Action)delegate
                    {
                        if (answer(form))
                        {
                            return;
                        }
                        if (form is SearchMessageShow)
                        {
                            form.DialogResult = form.Controls.OfType<Label>().Any(l => l.Text.Contains("合并打印")) ? DialogResult.OK : DialogResult.No;
                        }
                        else if (form.GetType().FullName.StartsWith("System.Windows.Forms.MessageBox"))
                        {
                            form.DialogResult = form.Controls.OfType<Button>().Any(b => b.Text == "Yes") ? DialogResult.Yes : DialogResult.OK;
                        }
                    });
                }
            };
            user.Start();
            return user;
        }

        private static IEnumerable<Button> Buttons(Control list)
        {
            return list.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Button>());
        }

        /// <summary>
        /// The tool bar's 套打, 快递分拣策略, 物流批量查询 and 虚假发货预防 (each choice of its start window), 系统设置 → 漏单查询, the list's right-click
        /// menu and the detail's 所在城市 buttons each reach their presenter job (as the Mengtui tool's first-commit list view places them); the
        /// notices come before the print or ship: the other waiting orders of the same receiver (合并打印), orders of several items and
        /// orders whose express slip is not printed.
        /// </summary>
        [Fact]
        public void EachToolBarMenuAndDetailItemReachesItsPresenterJob()
        {
            Shell.Start();
            Bill_order waiting = new Bill_order { Id = 1, Ordercode = "A1", State = 1, Nums = 2, Receivername = "张三", Logisticsno = "JD1", Logisticscompanyid = 59, Logisticsprinttmpname = "京东快递" };
            Bill_order shipped = new Bill_order { Id = 2, Ordercode = "A2", State = 2, Nums = 1, Logisticsno = "JD2", Logisticscompanyid = 59, Logisticsprinttmpname = "京东快递" };
            PresenterCalls presenter = new PresenterCalls(new List<Bill_order> { waiting, shipped });
            OrderListView list = new OrderListView { OrderListPresenter = (IOrderListPresenter)presenter.GetTransparentProxy() };
            Form shell = new Form();
            shell.Controls.Add(list);
            shell.Show();
            list.LoadOrderListGridData(new List<Bill_order> { waiting, shipped });
            list.SetUniteView(new Dictionary<string, string> { { "张三;;", "A1;A5" } }, false);
            list.LoadOrderAndProductDetails(new OrderAndProductDetailEntity { billOrder = waiting });
            DataGridView grid = (DataGridView)typeof(OrderListView).GetField("grdOrders", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
            bool second = false;
            Timer user = User(shell, form =>
            {
                if (!(form is OnStartButtonView))
                {
                    return false;
                }
                ((RadioButton)typeof(OnStartButtonView).GetField(second ? "radioCheck" : "radSearch", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Checked = true;
                typeof(OnStartButtonView).GetMethod("btnCheckExpress_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                return true;
            });
            Func<Action, List<string>> use = delegate (Action click) { grid.SelectAll(); presenter.Calls.Clear(); click(); return presenter.Calls.ToList(); };
            Func<string, Action> button = text => () => Buttons(list).Single(b => b.Text == text).PerformClick();
            ToolStripItemCollection menu = grid.ContextMenuStrip.Items;

            Assert.Contains("PrintDeliveryAndLogistics", use(button("套打")));
            Assert.Contains("ShowShipSorting", use(button("快递分拣策略")));
            Assert.Contains("OnStartZhuzhuExpressCheck", use(button("物流批量查询")));
            Assert.Contains("UpdateOrderDeliveryMessage", use(button("虚假发货预防")));
            second = true;
            Assert.Contains("OnStartZhuzhuExpressQurey", use(button("物流批量查询")));
            Assert.Contains("OnStartExpressSearch", use(button("虚假发货预防")));
            Assert.Contains("MissedOrderSearchView", use(() => SettingItem(list, "漏单查询").PerformClick()));
            Dictionary<string, string> jobs = new Dictionary<string, string>
            {
                { "套打", "PrintDeliveryAndLogistics" }, { "打印快递底单", "ShowPrintBottomSheetView" }, { "导出待发货订单（对应拼多多后台发货模板）", "ShowWaitSendOrderExportView" },
                { "导入订单(物流单号更新)", "OnStartImportOrders" }, { "打印多个运单号（拆单）", "PrintSplitLogistics" }, { "获取京东快递新的运单号", "GetNewJDCode" },
                { "获取新的运单号（换货单）", "GetNewDzmdCode" }, { "运单跟踪", "FollowLogistisc" }
            };
            foreach (KeyValuePair<string, string> job in jobs)
            {
                Assert.Contains(job.Value, use(() => menu.Cast<ToolStripItem>().Single(i => i.Text == job.Key).PerformClick()));
            }
            Assert.Contains("OnBatchEditPrintInfo", use(() => ((ToolStripMenuItem)menu.Cast<ToolStripItem>().Single(i => i.Text == "批量修改")).DropDownItems[0].PerformClick()));
            Assert.Contains("SettingLocationCity", use(button("设置")));
            Assert.Contains("ShowOutletsSearchPage", use(button("网点查询")));
            Assert.Contains("SaveOrderDetail", use(button("保存")));

            List<string> print = use(button("打印快递单"));
            Assert.True(print.IndexOf("ShowUniteMessage") >= 0 && print.IndexOf("ShowNumsCountTips") > print.IndexOf("ShowUniteMessage") && print.IndexOf("PrintLogistics") > print.IndexOf("ShowNumsCountTips"), string.Join(",", print));
            List<string> ship = use(button("发货"));
            Assert.True(ship.IndexOf("DeliveryMessage") >= 0 && ship.IndexOf("OnBatchSendItem") > ship.IndexOf("DeliveryMessage"), string.Join(",", ship));
            user.Stop();
            shell.Close();
        }

        /// <summary>
        /// Right-click 导入订单(物流单号更新) (OrderListPresenter.OnStartImportOrders and its window): each row of the chosen file (订单号, 快递公司,
        /// 快递单号, as 导出待发货订单 writes them) gives its order the courier and waybill; a row of an unknown order or courier changes nothing;
        /// the list is read again.
        /// </summary>
        [Fact]
        public void ImportGivesTheFilesOrdersTheirCourierAndWaybill()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                Shell.Start();
                ToolServer.BaseData = (IBaseData)new ShipCompanies().GetTransparentProxy();
                string file = Path.Combine(dir, "发货.xls");
                HSSFWorkbook book = new HSSFWorkbook();
                ISheet sheet = book.CreateSheet("订单");
                string[][] rows = { new[] { "订单号", "快递公司（必填）", "快递单号" }, new[] { "A1", "中通快递", "ZT001" }, new[] { "A9", "中通快递", "ZT009" }, new[] { "A2", "无此快递", "X1" } };
                for (int r = 0; r < rows.Length; r++)
                {
                    for (int c = 0; c < 3; c++)
                    {
                        (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(rows[r][c]);
                    }
                }
                using (FileStream stream = File.Create(file))
                {
                    book.Write(stream);
                }
                Form shell;
                OrderListView list = ShowList(out shell);
                Timer user = User(shell, form =>
                {
                    if (!(form is OrderImportView))
                    {
                        return false;
                    }
                    TextBox name = form.Controls.OfType<TextBox>().FirstOrDefault();
                    Button import = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "导入");
                    if (name == null || import == null)
                    {
                        form.DialogResult = DialogResult.Cancel;
                        return true;
                    }
                    name.Text = file;
                    import.PerformClick();
                    return true;
                });

                MenuItem(list, "导入订单(物流单号更新)").PerformClick();
                user.Stop();

                Dictionary<string, Bill_order> saved = db.GetEntityListByWhere<Bill_order>("1=1").ToDictionary(o => o.Ordercode);
                Assert.Equal("ZT001 中通快递 4", saved["A1"].Logisticsno + " " + saved["A1"].Logisticscompany + " " + saved["A1"].Logisticscompanyid);
                Assert.True(string.IsNullOrEmpty(saved["A2"].Logisticsno) && string.IsNullOrEmpty(saved["A3"].Logisticsno));
                DataGridView grid = (DataGridView)typeof(OrderListView).GetField("grdOrders", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
                Assert.Contains("ZT001", grid.Rows.Cast<DataGridViewRow>().Select(r => ((Bill_order)r.Tag).Logisticsno));
                shell.Close();
            }
            finally
            {
                Close(dir);
            }
        }

        private static ToolStripItem MenuItem(OrderListView list, string text)
        {
            DataGridView grid = (DataGridView)typeof(OrderListView).GetField("grdOrders", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
            grid.SelectAll();
            return grid.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text);
        }

        /// <summary>
        /// 套打 (the tool bar's button → OrderListPresenter.PrintDeliveryAndLogistics → the single-printer delivery-and-express window, as the
        /// registers join them): asked first, the other waiting order of the same receiver is printed with the chosen ones (合并打印 → 是);
        /// 打印快递单 then 打印发货单 print both slips to the program's Print/, and the three orders are marked printed both ways.
        /// </summary>
        [Fact]
        public void PrintTogetherPrintsBothSlipsOfTheChosenAndMergedOrders()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            using (Renrafen.Tests.MarketSite site = ShipSite())
            {
                try
                {
                    Session db = OpenToolDb(dir);
                    StartWithOrderModules(db);
                    foreach (string script in new[] { "logisticstmp.sql", "deliverytmp.sql" })
                    {
                        foreach (string sql in File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "PDDORDER", "DB", script)).Split(new[] { ";\n" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            string statement = string.Join("\n", sql.Split('\n').Where(l => !l.TrimStart().StartsWith("--")));
                            if (statement.Trim().Length > 0) db.ExecuteNonQuery(statement);
                        }
                    }
                    string report = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
                    Directory.CreateDirectory(report);
                    File.WriteAllText(Path.Combine(report, "顺丰速运.grf"), "<Report><DetailGrid><Field Name=\"logisticsNo\" DBFieldName=\"logisticsNo\"/></DetailGrid></Report>");
                    File.WriteAllText(Path.Combine(report, "发货单.grf"), "<Report><DetailGrid><Field Name=\"ordernos\" DBFieldName=\"ordernos\"/></DetailGrid></Report>");
                    string print = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
                    Directory.CreateDirectory(print);
                    string[] before = Directory.GetFiles(print);
                    db.Insert(new Bill_deliveryAddress { Shopid = 1, Contact = "赵发货", Isdefault = true });
                    db.Insert(new Sys_ShopDefault { Shopid = 1, deliveryAddressId = db.GetEntityListByWhere<Bill_deliveryAddress>("1=1").Single().Id });
                    foreach (Bill_order order in db.GetEntityListByWhere<Bill_order>("1=1"))
                    {
                        db.Insert(new Bill_orderProduct { Bill_order_id = order.Id, Ordercode = order.Ordercode, Productname = "杯子", Nums = 1, Price = 10 });
                    }
                    ObjectGetter.GetPresenter<IPrintSetPresenter>().SavePrintSet(new Bill_printSet { Usemultiprinter = false, Modifytime = DateTime.Now });
                    Form shell;
                    OrderListView list = ShowList(out shell);
                    list.LoadOrderListGridData(db.GetEntityListByWhere<Bill_order>("ordercode in ('A1','A3')"));
                    list.SetUniteView(new Dictionary<string, string> { { ";;", "A1;A2;A3" } }, false);
                    ((DataGridView)typeof(OrderListView).GetField("grdOrders", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).SelectAll();
                    Timer user = User(shell, form =>
                    {
                        DeliveryAndLogisticsSinglePrintView dialog = form as DeliveryAndLogisticsSinglePrintView;
                        if (dialog == null)
                        {
                            return false;
                        }
                        foreach (Control chooser in new[] { dialog.ShipTmpAndLogisticNoView, dialog.ChoosePrinterAndTmpView1 })
                        {
                            ComboBox printers = (ComboBox)chooser.GetType().GetField("cmbPrinter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chooser);
                            printers.Items.Add("PrintToFile");
                            printers.SelectedItem = "PrintToFile";
                        }
                        ((TextBox)typeof(ShipTmpAndLogisticNoView).GetField("txtLogisticNo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog.ShipTmpAndLogisticNoView)).Text = "755300400501";
                        typeof(DeliveryAndLogisticsSinglePrintView).GetMethod("btnPrintLogistics_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                        typeof(DeliveryAndLogisticsSinglePrintView).GetMethod("btnPrintDelivery_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                        return true;
                    });

                    Buttons(list).Single(b => b.Text == "套打").PerformClick();
                    user.Stop();

                    string[] printed = Directory.GetFiles(print).Except(before).Select(File.ReadAllText).ToArray();
                    Assert.Equal(2, printed.Length);
                    Assert.Contains(printed, t => t.Contains("logisticsNo = 755300400501"));
                    Assert.Contains(printed, t => t.Contains("ordernos = ") && t.Contains("A2"));
                    Assert.All(db.GetEntityListByWhere<Bill_order>("1=1"), o => Assert.Equal("1 1", o.Islogisticsprinted + " " + o.Isdeliveryprinted));
                    shell.Close();
                }
                finally
                {
                    Close(dir);
                }
            }
        }

        /// <summary>
        /// Right-click 导出待发货订单（对应拼多多后台发货模板） (OrderListPresenter.ShowWaitSendOrderExportView, the export window, its 导出 and the
        /// save window): the chosen orders that hold a waybill are written to the file, with the platform's courier name, the others not.
        /// </summary>
        [Fact]
        public void WaitSendExportWritesTheChosenOrdersThatHoldAWaybill()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                Shell.Start();
                db.ExecuteNonQuery("update bill_order set logisticsNo = 'ZT' || ordercode, logisticsCompanyId = 4 where ordercode in ('A1','A3')");
                string file = Path.Combine(dir, "待发货.xls");
                Form shell;
                OrderListView list = ShowList(out shell);
                list.LoadOrderListGridData(db.GetEntityListByWhere<Bill_order>("ordercode in ('A1','A2')"));
                Timer user = User(shell, form =>
                {
                    if (form is ExportOrderView)
                    {
                        form.Controls.OfType<Button>().Single(b => b.Text == "导出").PerformClick();
                        return true;
                    }
                    ComboBox name = Descendants(form).OfType<ComboBox>().FirstOrDefault(c => c.Text.EndsWith(".xls"));
                    if (name == null)
                    {
                        return false;
                    }
                    name.Text = file;
                    Descendants(form).OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                    return true;
                });

                MenuItem(list, "导出待发货订单（对应拼多多后台发货模板）").PerformClick();
                user.Stop();

                ISheet sheet = new HSSFWorkbook(File.OpenRead(file)).GetSheetAt(0);
                Assert.Equal(1, sheet.LastRowNum);
                Assert.Equal("订单号 快递公司（必填） 快递单号", string.Join(" ", sheet.GetRow(0).Cells.Select(c => c.StringCellValue)));
                Assert.Equal("A1 中通快递 ZTA1", string.Join(" ", sheet.GetRow(1).Cells.Select(c => c.StringCellValue)));
                shell.Close();
            }
            finally
            {
                Close(dir);
            }
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }
    }
}
