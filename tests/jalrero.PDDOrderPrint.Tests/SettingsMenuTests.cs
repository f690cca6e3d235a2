using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.SysAPI;
using Xunit;

namespace jalrero.PDDOrderPrint.Tests
{
    /// <summary>
    /// The shell's user settings as the shell keeps them, a value set being the one read back (the test shell answers each read with its
    /// default), and its couriers and provinces: 顺丰速运 (id 10, code SF), 浙江省 (11) and 广东省 (19).
    /// </summary>
    internal class KeptShell : RealProxy
    {
        private readonly Dictionary<string, string> _kept = new Dictionary<string, string>();

        private KeptShell(Type type) : base(type) { }

        public static void Start()
        {
            ToolServer.ConfigData = (IConfigData)new KeptShell(typeof(IConfigData)).GetTransparentProxy();
            ToolServer.BaseData = (IBaseData)new KeptShell(typeof(IBaseData)).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            string key = string.Join("/", call.Args.Take(3));
            string kept;
            object result = null;
            switch (call.MethodName)
            {
                case "SetUserConfig": _kept[key] = (string)call.Args[3]; break;
                case "GetUserConfig": case "GetSysConfig": result = _kept.TryGetValue(key, out kept) ? kept : call.Args[3]; break;
                case "GetShipCompanyById": result = (int)call.Args[0] == 10 ? new Sys_shipCompany { Id = 10, Code = "SF", Name = "顺丰速运" } : null; break;
                case "GetDistrictWhereSql": result = new List<Sys_sysDistrict> { new Sys_sysDistrict { Id = 11, District = "浙江省" }, new Sys_sysDistrict { Id = 19, District = "广东省" } }; break;
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    public partial class ListJobTests
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs start (a click of the list), acting on each window it opens (the shell's progress window aside), as a user at the screen would.
        /// </summary>
        private static void UseWindows(Action start, Action<Form> user)
        {
            HashSet<Form> used = new HashSet<Form>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form view = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && !used.Contains(f) && !(f.GetType().DeclaringType == typeof(ExcuteUseProgessBar)));
                if (view != null)
                {
                    used.Add(view);
                    timer.Stop();
                    user(view);
                    timer.Start();
                }
            };
            timer.Start();
            try
            {
                start();
            }
            finally
            {
                timer.Stop();
            }
        }

        private static void Click(Form view, string text)
        {
            Controls(view).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        /// <summary>
        /// An order module's tables and first rows (DB/&lt;module&gt;.sql shipped in the tool folder), as the module makes them on first use.
        /// </summary>
        private static void ApplyModuleScript(Session db, string script)
        {
            foreach (string sql in File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "PDDORDER", "DB", script)).Split(new[] { ";\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string statement = string.Join("\n", sql.Split('\n').Where(l => !l.TrimStart().StartsWith("--")));
                if (statement.Trim().Length > 0) db.ExecuteNonQuery(statement);
            }
        }

        private static ToolStripMenuItem SettingItem(OrderListView list, string text)
        {
            return Field<ToolStripDropDownButton>(list, "tsdSysSetting").DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
        }

        private static List<string> Rows(OrderListView list)
        {
            return Field<DataGridView>(list, "grdOrders").Rows.Cast<DataGridViewRow>().Select(r => ((Bill_order)r.Tag).Ordercode).ToList();
        }

        /// <summary>
        /// 系统设置 (the list's drop-down, as the Mengtui tool's list has it), 排序 and 地区筛选's 设置筛选条件: each item's text opens the window of
        /// its OrderListPresenter job, through the registers of the tool and of the order modules it ships.
        /// </summary>
        [Fact]
        public void EachSettingsItemOpensItsJobsWindow()
        {
            // the tool's database where the order modules open platform 26's orders: PDDORDER/DB beside their folder (SessionHelper)
            string dir = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), "PDDORDER", "DB");
            try
            {
                Session db = OpenToolDb(dir);
                StartWithOrderModules(db);
                ApplyModuleScript(db, "logisticstmp.sql");
                // an e-waybill template, whose courier the branch-service settings list
                db.ExecuteNonQuery("insert into sys_shipTemplate (shipCompanyId, shipCompanyName, shipTemplateName, isDzmd, show, del) values (10, '顺丰速运', '系统-电子面单-顺丰速运', 1, 1, 0)");
                KeptShell.Start();
                Form shell;
                OrderListView list = ShowList(out shell);
                List<string> opened = new List<string>();
                Dictionary<string, string> titles = new Dictionary<string, string>();
                Action<Form> close = delegate (Form view) { opened.Add(view.Text); view.Close(); };
                foreach (ToolStripMenuItem item in Field<ToolStripDropDownButton>(list, "tsdSysSetting").DropDownItems.OfType<ToolStripMenuItem>())
                {
                    opened.Clear();
                    UseWindows(item.PerformClick, close);
                    titles[item.Text] = string.Join("/", opened);
                }
                opened.Clear();
                UseWindows(Controls(list).OfType<Button>().Single(b => b.Text == "排序").PerformClick, close);
                titles["排序"] = string.Join("/", opened);
                opened.Clear();
                list.InitcmbDistrictScreening(new List<Bean>());
                ComboBox district = Field<ComboBox>(list, "cmbDistrict");
                district.SelectedValue = "-2";
                UseWindows(delegate { typeof(OrderListView).GetMethod("cmbDistrict_SelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { district, EventArgs.Empty }); }, close);
                titles["设置筛选条件"] = string.Join("/", opened);
                shell.Close();

                Assert.Equal(new Dictionary<string, string> {
                    { "快递单模板管理", "/快递单模板" }, { "发/提货单模板管理", "发货单模板管理" }, { "可用面单数管理", "可用面单数管理" }, { "电子面单单号查询", "" },
                    { "列表背景色标识设置", "设置列表底色" }, { "菜鸟物流云信息设置", "电子面单账号设置" }, { "商品数量提示设置", "商品数量提示设置" }, { "发货人管理", "管理发货人" }, { "按省份默认快递", "默认快递设置" },
                    { "电子面单网点账号设置", "修改快递账号" }, { "已拆单面单号查询", "电子面单号查询" }, { "单号使用统计", "电子面单号使用统计" }, { "漏单查询", "漏单查询" },
                    { "列表显示设置", "列表字段显示设置" }, { "列表每页显示页数设置", "列表每页显示页数设置" }, { "合并功能设置", "合并功能设置" },
                    { "订单数据迁移", "订单数据迁移" }, { "安能快递盲区转件设置", "安能快递盲区转件设置" }, { "顺丰月结账号设置", "顺丰电子面单设置" },
                    { "备注提示设置", "备注提示设置" }, { "打印提示设置", "打印提示设置" }, { "京东商家编码设置", "编辑商家编码" },
                    { "京东超区打印设置", "京东超区打印设置" }, { "网点服务设置", "设置网点服务" }, { "快递鸟运费结算", "快递鸟账号注册/" },
                    { "电子面单分享", "电子面单共享/我的共享面单" }, { "排序", "订单排序设置" }, { "设置筛选条件", "设置地区筛选条件" } }, titles);
            }
            finally
            {
                Close(dir);
            }
        }
        /// <summary>
        /// 排序 (the search row's button, as the Mengtui tool's list has it; BillOrderSortSettingPresenter and its service as the registers join
        /// them): the sort kept in its window (订单编号, 降序) is the one that the list's next 查询 applies.
        /// </summary>
        [Fact]
        public void SortKeepsTheChosenColumnAndDirectionThatTheListFollows()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                OpenToolDb(dir);
                Shell.Start();
                KeptShell.Start();
                Form shell;
                OrderListView list = ShowList(out shell);
                Button[] buttons = Controls(list).OfType<Button>().ToArray();

                UseWindows(buttons.Single(b => b.Text == "排序").PerformClick, delegate (Form view)
                {
                    ListBox columns = Field<ListBox>(view, "lstColumns");
                    columns.SelectedItem = columns.Items.Cast<KeyValuePair<string, string>>().Single(c => c.Key == "orderCode");
                    Click(view, "添加 >>");
                    Field<RadioButton>(view, "rdDesc").Checked = true;
                    Click(view, "保存");
                });
                buttons.Single(b => b.Text == "查询").PerformClick();

                Assert.Equal(new[] { "A3", "A2", "A1" }, Rows(list));
                shell.Close();
            }
            finally
            {
                Close(dir);
            }
        }

        /// <summary>
        /// 系统设置 → 列表显示设置 (ColumnShowsSetPresenter and its window, as the registers join them): a column hidden in the grid that the list
        /// shows (待发货订单列表) leaves the list, which is searched again on 保存.
        /// </summary>
        [Fact]
        public void ColumnSettingsHideAColumnOfTheList()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                OpenToolDb(dir);
                Shell.Start();
                Form shell;
                OrderListView list = ShowList(out shell);
                DataGridView rows = Field<DataGridView>(list, "grdOrders");
                list.SearchData();
                Assert.Contains("receiverName", rows.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));

                UseWindows(SettingItem(list, "列表显示设置").PerformClick, delegate (Form view)
                {
                    ListBox grids = Field<ListBox>(view, "lstGrid");
                    grids.SelectedItem = grids.Items.Cast<Bill_grid>().Single(g => g.Gridcode == "DFH");
                    ListBox shown = Field<ListBox>(view, "lstShown");
                    shown.SelectedItem = shown.Items.Cast<Bill_gridColumn>().Single(c => c.Columncode == "receiverName");
                    Click(view, "<< 隐藏");
                    Click(view, "保存");
                });

                Assert.DoesNotContain("receiverName", rows.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
                Assert.Equal(new[] { "orderCode", "state", "buyerNick", "receiverMobile" }, rows.Columns.Cast<DataGridViewColumn>().Take(4).Select(c => c.Name).ToArray());
                Assert.Equal(3, rows.Rows.Count);
                shell.Close();
            }
            finally
            {
                Close(dir);
            }
        }

        /// <summary>
        /// 系统设置 → 发/提货单模板管理 (this tool's InvoiceTemplateManagePresenter over the DeliveryTmp module's, with the module's window): a
        /// template named there and made from a system template (新增) joins the module's delivery-note templates.
        /// </summary>
        [Fact]
        public void InvoiceTemplateManagerAddsATemplate()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                StartWithOrderModules(db);
                ApplyModuleScript(db, "deliverytmp.sql");
                Form shell;
                OrderListView list = ShowList(out shell);

                UseWindows(SettingItem(list, "发/提货单模板管理").PerformClick, delegate (Form view)
                {
                    Controls(view).OfType<TextBox>().Single().Text = "我的发货单";
                    Click(view, "新增");
                    view.Close();
                });

                Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp added = db.GetEntityListByWhere<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp>("tmpName={0}", "我的发货单").Single();
                Assert.False(added.Issystemtmp);
                Assert.NotEqual(0, added.Basetmpid);
                shell.Close();
            }
            finally
            {
                Close(dir);
            }
        }

        /// <summary>
        /// 系统设置's setting windows that this tool keeps itself: 列表每页显示页数设置 (the list then shows that many orders a page), 合并功能设置
        /// and 打印提示设置 (kept where the list's search and the print views read them, each box's opposite or "false" for off) and
        /// 京东商家编码设置 (EditMerchantCodePresenter: the JD shop's merchant code that printing with JD express reads).
        /// </summary>
        [Fact]
        public void SettingWindowsKeepWhatTheListAndThePrintRead()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                OpenToolDb(dir);
                Shell.Start();
                KeptShell.Start();
                Form shell;
                OrderListView list = ShowList(out shell);

                UseWindows(SettingItem(list, "列表每页显示页数设置").PerformClick, delegate (Form view)
                {
                    Field<NumericUpDown>(view, "numPageSize").Value = 2;
                    Click(view, "确定");
                });
                UseWindows(SettingItem(list, "合并功能设置").PerformClick, delegate (Form view)
                {
                    Field<CheckBox>(view, "chkUnite").Checked = false;
                    Click(view, "确定");
                });
                UseWindows(SettingItem(list, "打印提示设置").PerformClick, delegate (Form view)
                {
                    Field<CheckBox>(view, "chkTip").Checked = false;
                    Click(view, "确定");
                });
                UseWindows(SettingItem(list, "京东商家编码设置").PerformClick, delegate (Form view)
                {
                    Field<ComboBox>(view, "cmbShop").SelectedValue = "1";
                    Field<TextBox>(view, "txtCode").Text = "010K0001";
                    Click(view, "确定");
                });

                Assert.Equal(2, Rows(list).Count);
                IConfigData settings = ToolServer.ConfigData;
                Assert.Equal("True", settings.GetUserConfig("AppConfig", "PDDUnite", "PDDIsUnite", ""));
                Assert.Equal("False", settings.GetUserConfig("AppConfig", "PDDUniteShow", "PDDUniteShow", ""));
                Assert.Equal("false", settings.GetUserConfig("AppConfig", "pddTipMessageShow", "pddTipMessageShowValue", ""));
                Assert.Equal("010K0001", settings.GetUserConfig("AppConfig", "MerchantCode", "1-PDD-JDMerchantCode", ""));
                shell.Close();
            }
            finally
            {
                Close(dir);
            }
        }

        /// <summary>
        /// The list's 打印设置 with 打印前提醒买家留言和卖家备注 unticked: 确定 saves the print settings, keeps the reminder off
        /// (BuyerMessagePresenter, OrderPrint/SetBuyerMessage/Show) and closes the dialog.
        /// </summary>
        [Fact]
        public void PrintSettingsKeepTheBuyerMessageReminderOff()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                StartWithOrderModules(db);
                KeptShell.Start();
                Form shell;
                OrderListView list = ShowList(out shell);
                bool closed = false;

                UseWindows(Buttons(list).Single(b => b.Text == "打印设置").PerformClick, delegate (Form view)
                {
                    Field<CheckBox>(view, "chkMultiPrinter").Checked = true;
                    Field<TextBox>(view, "txtPrinters").Text = "打印机1";
                    Field<CheckBox>(view, "chkBuyerMessage").Checked = false;
                    view.FormClosed += delegate { closed = true; };
                    Click(view, "确定");
                });

                Assert.True(closed);
                Assert.Equal("打印机1", db.GetEntityListByWhere<Bill_printSet>("1=1").Single().Logisticsprinters);
                Assert.Equal("false", ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", ""));
                shell.Close();
            }
            finally
            {
                Close(dir);
            }
        }

        /// <summary>
        /// 地区筛选 (the district box, as the Kuaishou tool's list has it): a kept screening chosen in the box lists the orders of its provinces;
        /// 设置筛选条件 opens the screening window, whose 直接搜索 lists the orders of the provinces ticked there, for that search only.
        /// </summary>
        [Fact]
        public void DistrictScreeningListsTheOrdersOfTheChosenProvinces()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                Shell.Start();
                KeptShell.Start();
                db.ExecuteNonQuery("update bill_order set receiverProvinceId = 11 where ordercode in ('A1','A3')");
                db.ExecuteNonQuery("update bill_order set receiverProvinceId = 19 where ordercode = 'A2'");
                // the screening table, as the tool's start makes it
                ObjectGetter.GetService<jalrero.PDDOrderPrint.IService.IToolService>().CreateDistrictScreening();
                db.ReloadDbSchema();
                db.Insert(new Bill_districtScreening { FilterName = "包含:浙江", FilterValue = "11", IsContain = true });
                Form shell;
                OrderListView list = ShowList(out shell);
                list.InitcmbDistrictScreening(list.OrderListPresenter.DistrictScreeningPresenter.GetAllDistrictScreening());
                ComboBox district = Field<ComboBox>(list, "cmbDistrict");
                MethodInfo choose = typeof(OrderListView).GetMethod("cmbDistrict_SelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance);

                district.SelectedItem = district.Items.Cast<Bean>().Single(b => b.Name == "包含:浙江");
                choose.Invoke(list, new object[] { district, EventArgs.Empty });
                Assert.Equal(new[] { "A1", "A3" }, Rows(list).OrderBy(c => c));

                district.SelectedValue = "-2";
                UseWindows(delegate { choose.Invoke(list, new object[] { district, EventArgs.Empty }); }, delegate (Form view)
                {
                    CheckedListBox provinces = Controls(view).OfType<CheckedListBox>().Single(l => l.Items.Contains("广东"));
                    provinces.SetItemChecked(provinces.Items.IndexOf("广东"), true);
                    Click(view, "直接搜索");
                });
                Assert.Equal(new[] { "A2" }, Rows(list));

                Controls(list).OfType<Button>().Single(b => b.Text == "查询").PerformClick();
                Assert.Equal(3, Rows(list).Count);
                shell.Close();
            }
            finally
            {
                Close(dir);
            }
        }

        /// <summary>
        /// The detail pane's 快递跟踪 (as the JD tool's list has it): chosen, it lists the steps of the shown order's waybill from the courier's
        /// tracking query (kuaidi100's address, which reaches the stand-in through the program's proxy setting), newest first; an order without a
        /// waybill shows none.
        /// </summary>
        [Fact]
        public void ExpressTrackingListsTheShownOrdersWaybillStepsNewestFirst()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (Renrafen.Tests.MarketSite site = new Renrafen.Tests.MarketSite())
            {
                try
                {
                    site.Put("kdniao", "traces", "[{\"LogisticCode\":\"SF100200300\",\"State\":\"2\",\"Traces\":[{\"Time\":\"2026-12-10 12:00:00\",\"Context\":\"快件已揽收\"},"
                        + "{\"Time\":\"2026-12-10 20:00:00\",\"Context\":\"快件到达杭州转运中心\"}]}]");
                    WebRequest.DefaultWebProxy = new WebProxy(Environment.GetEnvironmentVariable("MARKETSERVER_URL"));
                    Session db = OpenToolDb(dir);
                    Shell.Start();
                    KeptShell.Start();
                    db.ExecuteNonQuery("update bill_order set logisticsNo = 'SF100200300', logisticsCompany = '顺丰速运', logisticsCompanyId = 10 where ordercode = 'A1'");
                    Form shell;
                    OrderListView list = ShowList(out shell);
                    list.LoadOrderListGridData(db.GetEntityListByWhere<Bill_order>("1=1"));
                    DataGridView rows = Field<DataGridView>(list, "grdOrders");
                    rows.CurrentCell = rows.Rows.Cast<DataGridViewRow>().Single(r => ((Bill_order)r.Tag).Ordercode == "A1").Cells[0];
                    DevExpress.XtraTab.XtraTabControl tabs = Field<DevExpress.XtraTab.XtraTabControl>(list, "tabDetail");
                    DataGridView steps = Field<DataGridView>(list, "dgvPackageFollowing");

                    tabs.SelectedTabPage = tabs.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == "快递跟踪");

                    Assert.Equal(new[] { "2026-12-10 20:00:00 快件到达杭州转运中心", "2026-12-10 12:00:00 快件已揽收" },
                        steps.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value).ToArray());
                    rows.CurrentCell = rows.Rows.Cast<DataGridViewRow>().Single(r => ((Bill_order)r.Tag).Ordercode == "A2").Cells[0];
                    Assert.Equal(0, steps.Rows.Count);
                    shell.Close();
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                    Close(dir);
                }
            }
        }
    }
}
