using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.View;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.PDDOrderPrint.Tests
{
    /// <summary>
    /// The list's items that the Mengtui tool's first-commit list (part 232) has and this list now holds too: each through the list as the tool starts it.
    /// </summary>
    public partial class ListJobTests
    {
        /// <summary>
        /// An item of the list's right-click menu or of its 批量修改, with the rows of these orders chosen (none named: the rows chosen stay).
        /// </summary>
        private static ToolStripItem Item(OrderListView list, string text, params string[] codes)
        {
            DataGridView grid = Field<DataGridView>(list, "grdOrders");
            if (codes.Length > 0) grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows.Cast<DataGridViewRow>().Where(r => codes.Contains(((Bill_order)r.Tag).Ordercode)))
            {
                row.Selected = true;
            }
            return grid.ContextMenuStrip.Items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripMenuItem ? ((ToolStripMenuItem)i).DropDownItems.Cast<ToolStripItem>() : new ToolStripItem[0]))
                .Single(i => i.Text == text);
        }

        /// <summary>
        /// The state box (or the print-state box) filled as the list's start fills it, at the value given, and searched.
        /// </summary>
        private static void SearchBy(OrderListView list, string box, string values, string value)
        {
            typeof(OrderListView).GetMethod(box == "cmbOrderState" ? "InitcmbOrderState" : "InitcmbPrintState").Invoke(list, new[] { list.OrderListPresenter.GetType().GetMethod(values, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list.OrderListPresenter, null) });
            Field<ComboBox>(list, box).SelectedValue = value;
            list.SearchData();
        }

        /// <summary>
        /// What a test leaves: the list's timers stopped, the pop-ups that time themselves stopped, every window closed.
        /// </summary>
        private static void CloseAll(OrderListView list)
        {
            if (list != null)
            {
                list.DisposeTimer();
            }
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                MethodInfo stop = form.GetType().GetMethod("Stop", Type.EmptyTypes);
                if (stop != null) stop.Invoke(form, null); else form.Close();
            }
        }

        private static Dictionary<string, Bill_order> Stored(Session db)
        {
            return db.GetEntityListByWhere<Bill_order>("1=1").ToDictionary(o => o.Ordercode);
        }

        /// <summary>
        /// 作废订单 (its question answered 确定) takes the chosen 待发货 order out of that list into 已作废订单; 恢复订单 there brings it back.
        /// </summary>
        [Fact]
        public void AbandonMovesTheOrderToTheAbandonedListAndRecoveryBringsItBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            OrderListView list = null;
            try
            {
                Session db = OpenToolDb(dir);
                Shell.Start();
                // 已作废订单 lists the orders of the last two months
                db.ExecuteNonQuery("update bill_order set tradeTime = datetime('now', 'localtime')");
                Form shell;
                list = ShowList(out shell);
                User(shell, form => false);
                SearchBy(list, "cmbOrderState", "GetOrderStates", "0");

                Item(list, "作废订单（可在已作废订单列表中找回）", "A1").PerformClick();
                Assert.Equal(1, Stored(db)["A1"].Isdelete);
                Assert.Equal(new[] { "A2", "A3" }, Rows(list).OrderBy(c => c));

                SearchBy(list, "cmbOrderState", "GetOrderStates", "5");
                Assert.Equal(new[] { "A1" }, Rows(list));
                Item(list, "恢复订单", "A1").PerformClick();
                Assert.Equal(0, Stored(db)["A1"].Isdelete);
                Assert.Empty(Rows(list));
            }
            finally
            {
                CloseAll(list);
                Close(dir);
            }
        }

        /// <summary>
        /// 批量修改 → 设置快递单已打印 / 设置发货单已打印 mark the orders; under 快递/发货单都未打印 the marked orders leave the list; 设置快递单未打印 clears the
        /// mark (under 全部打印状态, told 设置订单打印状态成功！).
        /// </summary>
        [Fact]
        public void PrintStateItemsMarkTheOrdersAndTheUnprintedListDropsThem()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            OrderListView list = null;
            try
            {
                Session db = OpenToolDb(dir);
                Shell.Start();
                Form shell;
                list = ShowList(out shell);
                User(shell, form => false);
                SearchBy(list, "cmbPrintState", "GetAllPrintState", "0");

                Item(list, "设置快递单已打印", "A1").PerformClick();
                Item(list, "设置发货单已打印", "A2").PerformClick();
                Assert.Equal(new[] { "A3" }, Rows(list));
                Assert.Equal("1 0 0 1", Stored(db)["A1"].Islogisticsprinted + " " + Stored(db)["A1"].Isdeliveryprinted + " " + Stored(db)["A2"].Islogisticsprinted + " " + Stored(db)["A2"].Isdeliveryprinted);

                SearchBy(list, "cmbPrintState", "GetAllPrintState", "-1");
                Item(list, "设置快递单未打印", "A1").PerformClick();
                Assert.Equal(0, Stored(db)["A1"].Islogisticsprinted);
                Assert.Equal(3, Rows(list).Count);
            }
            finally
            {
                CloseAll(list);
                Close(dir);
            }
        }

        /// <summary>
        /// 批量修改 → 设置订单已发货 marks the chosen orders shipped (2) here, and the 待发货 list searched again leaves them out.
        /// </summary>
        [Fact]
        public void SetDeliveredMarksTheOrdersShippedAndTheWaitingListLeavesThem()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            OrderListView list = null;
            try
            {
                Session db = OpenToolDb(dir);
                Shell.Start();
                Form shell;
                list = ShowList(out shell);
                User(shell, form => false);
                SearchBy(list, "cmbOrderState", "GetOrderStates", "0");

                Item(list, "设置订单已发货", "A1", "A2").PerformClick();

                Assert.Equal(new[] { 2, 2, 1 }, Stored(db).OrderBy(o => o.Key).Select(o => o.Value.State).ToArray());
                Assert.Equal(new[] { "A3" }, Rows(list));
            }
            finally
            {
                CloseAll(list);
                Close(dir);
            }
        }

        /// <summary>
        /// 回收拼多多运单号: the chosen order's Pinduoduo e-waybill number is cancelled on the platform (the stand-in marks it) and the order here loses
        /// its number and courier.
        /// </summary>
        [Fact]
        public void PddWaybillRecoveryCancelsTheNumberAndClearsTheOrder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            OrderListView list = null;
            using (Renrafen.Tests.MarketSite site = ShipSite())
            {
                try
                {
                    site.Put("pdd", "waybills", "{\"numbers\":[{\"ShipperCode\":\"ZTO\",\"LogisticCode\":\"100000000009\",\"OrderCode\":\"A1\",\"CustomerName\":\"9001\",\"Cancelled\":false}]}");
                    Session db = OpenToolDb(dir);
                    StartWithOrderModules(db);
                    db.ExecuteNonQuery("update bill_order set logisticsNo = '100000000009', logisticsCompany = '中通快递', logisticsCompanyId = 4, printedShopId = 1, logisticsPrintTmpName = '系统-电子面单-中通快递' where ordercode = 'A1'");
                    Form shell;
                    list = ShowList(out shell);
                    User(shell, form => false);
                    list.LoadOrderListGridData(db.GetEntityListByWhere<Bill_order>("1=1"));

                    Item(list, "回收拼多多运单号", "A1").PerformClick();

                    Assert.True((bool)JObject.Parse(site.Read("pdd", "waybills"))["numbers"][0]["Cancelled"]);
                    Assert.True(string.IsNullOrEmpty(Stored(db)["A1"].Logisticsno));
                }
                finally
                {
                    CloseAll(list);
                    Close(dir);
                }
            }
        }

        /// <summary>
        /// The detail's goods grid: a 商品简称 typed in is kept as the goods' short name, on every order of those goods.
        /// </summary>
        [Fact]
        public void AShortNameTypedInTheGoodsGridIsKeptForTheGoods()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            OrderListView list = null;
            try
            {
                Session db = OpenToolDb(dir);
                Shell.Start();
                foreach (Bill_order order in db.GetEntityListByWhere<Bill_order>("ordercode in ('A1','A2')"))
                {
                    db.Insert(new Bill_orderProduct { Bill_order_id = order.Id, Ordercode = order.Ordercode, Productname = "杯子", Nums = 1, Price = 10 });
                }
                Form shell;
                list = ShowList(out shell);
                list.LoadOrderListGridData(db.GetEntityListByWhere<Bill_order>("ordercode = 'A1'"));
                DataGridView goods = Field<DataGridView>(list, "dgvOrderProduct");

                goods.CurrentCell = goods.Rows[0].Cells["colProductShortName"];
                goods.BeginEdit(true);
                goods.EditingControl.Text = "杯";
                goods.EndEdit();

                Assert.Equal(new[] { "杯", "杯" }, db.GetEntityListByWhere<Bill_orderProduct>("1=1").Select(p => p.Shorttitle).ToArray());
            }
            finally
            {
                CloseAll(list);
                Close(dir);
            }
        }

        /// <summary>
        /// The 快递公司 box chosen once gives each waiting order the courier of its district's sorting rule (快递分拣策略, platform 26), and only once.
        /// </summary>
        [Fact]
        public void TheCourierBoxGivesWaitingOrdersTheCourierOfTheirDistrictsSortingRuleOnce()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            OrderListView list = null;
            try
            {
                Session db = OpenToolDb(dir);
                StartWithOrderModules(db);
                KeptShell.Start();
                db.ExecuteNonQuery("insert into bill_shipSorting (districtId, shipCompanyId, sysId) values (330106, 4, 26)");
                db.ExecuteNonQuery("update bill_order set receiverDistrictId = 330106 where ordercode in ('A1','A3')");
                db.ExecuteNonQuery("update bill_order set state = 2 where ordercode = 'A3'");
                Form shell;
                list = ShowList(out shell);
                ComboBox couriers = Field<ComboBox>(list, "cmbShipCompany");
                list.InitcmbShipCompany(new List<Bean> { new Bean { Name = "中通快递", Value = "4" } });
                MethodInfo commit = typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance);

                commit.Invoke(couriers, new object[] { EventArgs.Empty });
                Assert.Equal("4 0 0", string.Join(" ", Stored(db).OrderBy(o => o.Key).Select(o => DataConvert.ToInt(o.Value.EntityCustom.GetValue("buyerimtype")))));

                db.ExecuteNonQuery("update bill_order set buyerIMType = 0");
                commit.Invoke(couriers, new object[] { EventArgs.Empty });
                Assert.Equal(0, DataConvert.ToInt(Stored(db)["A1"].EntityCustom.GetValue("buyerimtype")));
            }
            finally
            {
                CloseAll(list);
                Close(dir);
            }
        }

        /// <summary>
        /// The list's timed reminder (InitMessageShowView, as the start calls it): a waiting order here that the platform has shipped is shown.
        /// </summary>
        [Fact]
        public void TheReminderShowsTheWaitingOrdersThatThePlatformShipped()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            OrderListView list = null;
            using (Renrafen.Tests.MarketSite site = ShipSite())
            {
                try
                {
                    Session db = OpenToolDb(dir);
                    StartWithOrderModules(db);
                    Form shell;
                    list = ShowList(out shell);

                    list.InitMessageShowView();
                    Form shown = null;
                    for (DateTime end = DateTime.Now.AddSeconds(30); shown == null && DateTime.Now < end; System.Threading.Thread.Sleep(50))
                    {
                        Application.DoEvents();
                        shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "消息提示");
                    }

                    Assert.NotNull(shown);
                    List<string> lines = Controls(shown).OfType<Label>().Select(l => l.Text).ToList();
                    Assert.Contains("A3", lines);
                    Assert.DoesNotContain("A1", lines);
                }
                finally
                {
                    CloseAll(list);
                    Close(dir);
                }
            }
        }

        /// <summary>
        /// 物流批量查询 → 物流单号批量提交 lists the accounts of this tool's (Pinduoduo) shops; 上传 sends the chosen order's waybill under the
        /// account and the typed payment kind to the rebate vendor (yun.zhuzhufanli.com/mini/create), whose stand-in keeps it.
        /// </summary>
        [Fact]
        public void TheWaybillUploadSendsTheWaybillUnderAnAccountOfThePinduoduoShops()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            Sys_shop shop = null;
            using (Renrafen.Tests.MarketSite site = new Renrafen.Tests.MarketSite())
            {
                try
                {
                    Session db = OpenToolDb(dir);
                    Shell.Start();
                    shop = ToolServer.ShopData.GetShopsBySys(26).Single();
                    shop.Sszgusername = "默认用户";
                    List<string> users = null;
                    bool answered = false;

                    UseOnA1(db, "中通快递", 4, "W1", 1, list => () => Buttons(list).Single(b => b.Text == "物流批量查询").PerformClick(), form =>
                    {
                        if (form is OnStartButtonView)
                        {
                            Choose(form, false);
                            return true;
                        }
                        if (form.GetType().FullName.StartsWith("System.Windows.Forms.MessageBox"))
                        {
                            form.DialogResult = DialogResult.OK;
                            return answered = true;
                        }
                        if (!(form is ZhuzhuExpresUpdateView))
                        {
                            return false;
                        }
                        if (users == null)
                        {
                            users = Field<ComboBox>(form, "cmbUserName").Items.Cast<Bean>().Select(b => b.Name).ToList();
                            Field<TextBox>(form, "txtZffs").Text = "alipay";
                            form.BeginInvoke((Action)(() => Click(form, "上传")));
                            return false;
                        }
                        if (answered)
                        {
                            form.Close();
                        }
                        return answered;
                    });

                    Assert.Equal(new[] { "默认用户" }, users);
                    JObject kept = (JObject)JArray.Parse(site.Read("kdniao", "rebates")).Single();
                    Assert.Equal(new[] { "默认用户", "alipay", "W1" }, new[] { (string)kept["Outerid"], (string)kept["Zffs"], (string)kept["Kddh"] });
                }
                finally
                {
                    if (shop != null) shop.Sszgusername = null;
                    Close(dir);
                }
            }
        }

        /// <summary>
        /// 查询该销售属性所有订单 lists the orders of the current order's sale properties, for that search only.
        /// </summary>
        [Fact]
        public void TheSalePropertySearchListsTheOrdersOfTheCurrentOrdersProperties()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            OrderListView list = null;
            try
            {
                Session db = OpenToolDb(dir);
                Shell.Start();
                db.ExecuteNonQuery("update bill_order set productSellPropertys = '白色,XL' where ordercode in ('A2','A3')");
                Form shell;
                list = ShowList(out shell);
                list.SearchData();
                DataGridView grid = Field<DataGridView>(list, "grdOrders");
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Bill_order)r.Tag).Ordercode == "A2").Cells[0];

                Item(list, "查询该销售属性所有订单").PerformClick();
                Assert.Equal(new[] { "A2", "A3" }, Rows(list).OrderBy(c => c));
                list.SearchData();
                Assert.Equal(3, Rows(list).Count);
            }
            finally
            {
                CloseAll(list);
                Close(dir);
            }
        }

        /// <summary>
        /// The other joined items reach their presenter jobs with the chosen orders (as part 232's handlers call them), with their checks: a
        /// right-click on a chosen row keeps the rows chosen; abandoned orders are not shipped; 打印快递单 leaves after-sale orders out (asks the
        /// platform first), 打印快递单（不过滤售后订单） does not; orders of two shops are not downloaded again together; the choosing and copying
        /// items; the start's tip and offer.
        /// </summary>
        [Fact]
        public void EachJoinedItemReachesItsPresenterJob()
        {
            Shell.Start();
            Bill_order a1 = new Bill_order { Id = 1, Ordercode = "A1", Shopid = 1, State = 1, Islogisticsprinted = 1, Buyernick = "甲", Logisticsno = "B1", Logisticscompany = "百世汇通", ProductSellPropertys = "白色" };
            Bill_order a2 = new Bill_order { Id = 2, Ordercode = "A2", Shopid = 1, State = 1, Islogisticsprinted = 1, Buyernick = "乙", Logisticsno = "B2", Logisticscompany = "百世汇通" };
            Bill_order a3 = new Bill_order { Id = 3, Ordercode = "A3", Shopid = 2, State = 1, Isdelete = 1, Buyernick = "甲" };
            PresenterCalls presenter = new PresenterCalls(new List<Bill_order> { a1, a2, a3 });
            OrderListView list = new OrderListView { OrderListPresenter = (IOrderListPresenter)presenter.GetTransparentProxy() };
            Form shell = new Form();
            try
            {
                shell.Controls.Add(list);
                shell.Show();
                list.LoadOrderListGridData(new List<Bill_order> { a1, a2, a3 });
                User(shell, form => false);
                DataGridView grid = Field<DataGridView>(list, "grdOrders");
                Func<Action, List<string>> use = delegate (Action click) { presenter.Calls.Clear(); click(); return presenter.Calls.ToList(); };
                Func<string, string[], List<string>> item = (text, codes) => use(() => Item(list, text, codes).PerformClick());
                Func<string, Action> button = text => () => Controls(list).OfType<Button>().Single(b => b.Text == text).PerformClick();

                Item(list, "全选", "A1", "A2").PerformClick();
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Right, 1, grid.GetCellDisplayRectangle(1, 1, false).X + 5, grid.GetCellDisplayRectangle(1, 1, false).Y + 5, 0) });
                typeof(ToolStripDropDown).GetMethod("OnOpening", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid.ContextMenuStrip, new object[] { new CancelEventArgs() });
                Assert.Equal(3, grid.SelectedRows.Count);

                Assert.Contains("SendSmsMessage", item("批量发货提醒", new[] { "A1" }));
                Assert.Contains("OnCheckOrderStatus", item("批量更新订单状态", new[] { "A1" }));
                Assert.Contains("Cancel", item("回收菜鸟运单号", new[] { "A1" }));
                Assert.Contains("CreateBSOrder", item("创建百世供应链订单", new[] { "A1", "A2" }));
                Assert.Contains("DeleteSplitRecordAll", item("清理打单缓存", new[] { "A1" }));
                Assert.Contains("ShowExportView", item("删除并导出订单", new[] { "A1" }));
                Assert.Contains("DownloadOrder", item("重新下载选中订单", new[] { "A1", "A2" }));
                Assert.DoesNotContain("DownloadOrder", item("重新下载选中订单", new[] { "A1", "A3" }));
                Assert.DoesNotContain("OnBatchSendItem", use(() => { Item(list, "全选", "A3"); button("发货")(); }));
                List<string> print = use(() => { Item(list, "全选", "A1"); button("打印快递单")(); });
                Assert.True(print.IndexOf("GetAfterSaleOrders") >= 0 && print.IndexOf("PrintLogistics") > print.IndexOf("GetAfterSaleOrders"), string.Join(",", print));
                List<string> printAll = item("打印快递单（不过滤售后订单）", new[] { "A1" });
                Assert.True(printAll.Contains("PrintLogistics") && !printAll.Contains("GetAfterSaleOrders"), string.Join(",", printAll));

                Item(list, "选中该买家所有订单", "A1").PerformClick();
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Item(list, "选中该买家所有订单").PerformClick();
                Assert.Equal(new[] { "A1", "A3" }, grid.SelectedRows.Cast<DataGridViewRow>().Select(r => ((Bill_order)r.Tag).Ordercode).OrderBy(c => c));
                Item(list, "反选").PerformClick();
                Assert.Equal(new[] { "A2" }, grid.SelectedRows.Cast<DataGridViewRow>().Select(r => ((Bill_order)r.Tag).Ordercode));
                Item(list, "复制订单编号", "A1", "A2").PerformClick();
                Assert.Equal(new[] { "A1", "A2" }, Clipboard.GetText().Split(';').OrderBy(c => c));
                Item(list, "复制快递公司名称", "A1").PerformClick();
                Assert.Equal("百世汇通", Clipboard.GetText());

                list.LoadOrderAndProductDetails(new OrderAndProductDetailEntity { billOrder = a1, billOrderProductList = new List<Bill_orderProduct>() });
                Assert.Contains("DownloadOrder", use(button("重新下载该订单")));
                Assert.Contains("UpdateBillColumn", use(() => grid.Columns[0].Width += 10));
                Assert.Contains("TooltipViewShow", use(list.ShowTooltip));
                presenter.Calls.Clear();
                list.OnStartPreferetialView(1);
                for (DateTime end = DateTime.Now.AddSeconds(10); !presenter.Calls.Contains("OnStartPreferentialView") && DateTime.Now < end; System.Threading.Thread.Sleep(50))
                {
                    Application.DoEvents();
                }
                Assert.Contains("OnStartPreferentialView", presenter.Calls);
            }
            finally
            {
                CloseAll(list);
            }
        }
    }
}
