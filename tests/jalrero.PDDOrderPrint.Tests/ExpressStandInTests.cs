using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.View;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.SysAPI;
using Xunit;

namespace jalrero.PDDOrderPrint.Tests
{
    /// <summary>
    /// The tests' shell with the after-sale check (PDD.NewOrder.CheckOrdersAfterSale) sent to the stand-in with the shop's token, as the
    /// shell's Pinduoduo client sends it; its other calls as the tests' shell answers them.
    /// </summary>
    internal class AfterSaleShell : RealProxy
    {
        private readonly object _shell;

        private AfterSaleShell(Type type, object shell) : base(type)
        {
            _shell = shell;
        }

        public static void Start()
        {
            ToolServer.PDD = (IAPIPDD)new AfterSaleShell(typeof(IAPIPDD), ToolServer.PDD).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            object result;
            switch (call.MethodName)
            {
                case "get_NewOrder": result = new AfterSaleShell(typeof(IAPINewPDDOrder), ((IAPIPDD)_shell).NewOrder).GetTransparentProxy(); break;
                case "CheckOrdersAfterSale":
                    result = new OBLALIA.PDDClient("http://relay.vendor.example/Handlers/DefaultPDDClientHandler.ashx", "key", "secret", "t9001", string.Empty)
                        .Execute((OBLALIA.Request.CheckOrdersAfterSaleRequest)call.Args[0]);
                    break;
                default: result = call.MethodBase.Invoke(_shell, call.Args); break;
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    /// <summary>
    /// The calls that 虚假发货预防, 物流批量查询 and the after-sale check make to the couriers' and Pinduoduo's servers, through the list's
    /// buttons and menu as the registers join them, answered by the stand-in from its traces (kdniao/traces.json) and orders (pdd/).
    /// </summary>
    public partial class ListJobTests
    {
        /// <summary>
        /// Runs start (a click of the list) while a timer offers each window it opens to act, again on each tick until act reports it done.
        /// </summary>
        private static void Watch(Action start, Func<Form, bool> act)
        {
            HashSet<Form> done = new HashSet<Form>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                timer.Stop();
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !done.Contains(f)).ToList())
                {
                    if (act(form))
                    {
                        done.Add(form);
                    }
                }
                timer.Start();
            };
            timer.Start();
            try
            {
                start();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>
        /// The list's start window of 虚假发货预防 or 物流批量查询: its first or second choice, 确定.
        /// </summary>
        private static void Choose(Form start, bool second)
        {
            Field<RadioButton>(start, second ? "radioCheck" : "radSearch").Checked = true;
            typeof(OnStartButtonView).GetMethod("btnCheckExpress_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(start, new object[] { null, EventArgs.Empty });
        }

        private static string[] Cells(DataGridView grid, params string[] columns)
        {
            return columns.Select(c => Convert.ToString(grid.Rows[0].Cells[c].Value)).ToArray();
        }

        private const string Traces = "[{\"LogisticCode\":\"W1\",\"State\":\"2\",\"Traces\":[{\"Time\":\"2026-12-10 09:00:00\",\"Context\":\"快件已揽收\"},"
            + "{\"Time\":\"2026-12-10 20:00:00\",\"Context\":\"快件到达杭州转运中心\"}]},"
            + "{\"LogisticCode\":\"W2\",\"State\":\"3\",\"Traces\":[{\"Time\":\"2026-12-09 09:00:00\",\"Context\":\"快件已揽收\"},"
            + "{\"Time\":\"2026-12-11 15:00:00\",\"Context\":\"快件已签收\"}]}]";

        /// <summary>
        /// Order A1 with the courier and waybill, the list showing it chosen; the job's windows used as act uses them.
        /// </summary>
        private static void UseOnA1(Session db, string courier, int courierId, string waybill, int state, Func<OrderListView, Action> click, Func<Form, bool> act)
        {
            db.ExecuteNonQuery("update bill_order set logisticsNo = {0}, logisticsCompany = {1}, logisticsCompanyId = {2}, isLogisticsPrinted = 1, state = {3} where ordercode = 'A1'",
                new object[] { waybill, courier, courierId, state });
            Form shell;
            OrderListView list = ShowList(out shell);
            try
            {
                list.LoadOrderListGridData(db.GetEntityListByWhere<Bill_order>("ordercode = 'A1'"));
                Field<DataGridView>(list, "grdOrders").SelectAll();
                Watch(click(list), act);
            }
            finally
            {
                shell.Close();
            }
        }

        /// <summary>
        /// 虚假发货预防 → 预发货检测 of a waiting 中通 order: its waybill's trace comes by its code (KdExpressGetByCode.ashx); the order is kept in
        /// transit with its newest step and listed 可发货.
        /// </summary>
        [Fact]
        public void PreShipCheckTracesAZtoWaybillByItsCode()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            using (Renrafen.Tests.MarketSite site = new Renrafen.Tests.MarketSite())
            {
                try
                {
                    site.Put("kdniao", "traces", Traces);
                    Session db = OpenToolDb(dir);
                    Shell.Start();
                    string[] row = null;

                    UseOnA1(db, "中通快递", 4, "W1", 1, list => () => Buttons(list).Single(b => b.Text == "虚假发货预防").PerformClick(), form =>
                    {
                        if (form is OnStartButtonView)
                        {
                            Choose(form, false);
                            return true;
                        }
                        if (!(form is BillOrderExpressCheckView) || !Controls(form).Single(c => c.Name == "btnSend").Enabled)
                        {
                            return false;
                        }
                        row = Cells(Controls(form).OfType<DataGridView>().Single(), "orderCode", "state");
                        form.Close();
                        return true;
                    });

                    Assert.Equal(new[] { "A1", "可发货" }, row);
                    Bill_order saved = db.GetFristEntityByWhere<Bill_order>("ordercode = 'A1'");
                    Assert.Equal("0 (在途1)2026-12-10 20:00:00 快件到达杭州转运中心", saved.ExpressState + " " + saved.ExpressMessage);
                }
                finally
                {
                    Close(dir);
                }
            }
        }

        /// <summary>
        /// 虚假发货预防 → 异常物流跟踪 of a shipped 圆通 order: its waybill's trace comes from YTO's own query; the order is listed 签收 with its newest step.
        /// </summary>
        [Fact]
        public void TrackingTracesAYtoWaybillAtYto()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            using (Renrafen.Tests.MarketSite site = new Renrafen.Tests.MarketSite())
            {
                try
                {
                    site.Put("kdniao", "traces", Traces);
                    Session db = OpenToolDb(dir);
                    Shell.Start();
                    string[] row = null;

                    UseOnA1(db, "圆通速递", 3, "W2", 2, list => () => Buttons(list).Single(b => b.Text == "虚假发货预防").PerformClick(), form =>
                    {
                        if (form is OnStartButtonView)
                        {
                            Choose(form, true);
                            return true;
                        }
                        DataGridView grid = Controls(form).OfType<DataGridView>().FirstOrDefault();
                        if (!(form is BillOrderExpressSearchView) || grid.Rows.Count == 0 || (string)grid.Rows[0].Cells["search"].Value != "查看详情")
                        {
                            return false;
                        }
                        row = Cells(grid, "orderCode", "ExpressState", "ExpressMessage");
                        form.Close();
                        return true;
                    });

                    Assert.Equal(new[] { "A1", "签收", "2026-12-11 15:00 快件已签收" }, row);
                }
                finally
                {
                    Close(dir);
                }
            }
        }

        /// <summary>
        /// 物流批量查询 → 物流单号批量查询及发货, 查询物流信息: the rebate vendor's query of the 中通 waybill (yun.zhuzhufanli.com/mini/query) lists the
        /// order 运输中, 可发货, with its newest step.
        /// </summary>
        [Fact]
        public void BatchQueryListsTheWaybillsStateFromTheVendorsQuery()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            using (Renrafen.Tests.MarketSite site = new Renrafen.Tests.MarketSite())
            {
                try
                {
                    site.Put("kdniao", "traces", Traces);
                    Session db = OpenToolDb(dir);
                    Shell.Start();
                    string[] row = null;

                    UseOnA1(db, "中通快递", 4, "W1", 2, list => () => Buttons(list).Single(b => b.Text == "物流批量查询").PerformClick(), form =>
                    {
                        if (form is OnStartButtonView)
                        {
                            Choose(form, true);
                            return true;
                        }
                        if (!(form is ZhuzhuExpresQureyView))
                        {
                            return false;
                        }
                        Click(form, "查询物流信息");
                        row = Cells(Controls(form).OfType<DataGridView>().Single(), "orderCode", "ExpressState", "state", "ExpressMessage");
                        form.Close();
                        return true;
                    });

                    Assert.Equal(new[] { "A1", "运输中", "可发货", "2026-12-10 20:00:00:快件到达杭州转运中心" }, row);
                }
                finally
                {
                    Close(dir);
                }
            }
        }

        /// <summary>
        /// Right-click 打印多个运单号（拆单） of a waiting order and one in after-sale: the platform's after-sale check (pdd.refund.status.check) finds
        /// the second, which the list leaves out (its notice answered), so the split print window gets the first only. The tool's database is
        /// where the program keeps it (PDDORDER/DB/nsdata.sdf beside the order modules' folder), where that window's senders are read.
        /// </summary>
        [Fact]
        public void SplitPrintLeavesOutTheOrdersThePlatformFindsInAfterSale()
        {
            string dir = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), "PDDORDER", "DB");
            using (ShipSite())
            {
                Form shell = null;
                try
                {
                    Session db = OpenToolDb(dir);
                    StartWithOrderModules(db);
                    AfterSaleShell.Start();
                    foreach (string script in new[] { "logisticstmp.sql", "deliverytmp.sql" })
                    {
                        ApplyModuleScript(db, script);
                    }
                    // an e-waybill template, which the split print window offers
                    db.ExecuteNonQuery("insert into sys_shipTemplate (shipCompanyId, shipTemplateName, isBase, isDzmd, isSystemTemplate, show, del, prototypeId) values (4, '系统-电子面单-中通速递', 1, 1, 1, 1, 0, 0)");
                    ObjectGetter.GetPresenter<IPrintSetPresenter>().SavePrintSet(new Bill_printSet { Usemultiprinter = false, Modifytime = DateTime.Now });
                    OrderListView list = ShowList(out shell);
                    list.LoadOrderListGridData(db.GetEntityListByWhere<Bill_order>("ordercode in ('A1','A2')"));
                    List<string> split = null;

                    Watch(() => MenuItem(list, "打印多个运单号（拆单）").PerformClick(), form =>
                    {
                        if (form.GetType().FullName.StartsWith("System.Windows.Forms.MessageBox"))
                        {
                            form.DialogResult = DialogResult.OK;
                            return true;
                        }
                        if (form.GetType().Name != "LogisticsSplitSinglePrintView")
                        {
                            return false;
                        }
                        split = ((IEnumerable<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>)form.GetType().GetField("_billOrderList", BindingFlags.NonPublic | BindingFlags.Instance)
                            .GetValue(form)).Select(o => o.Ordercode).ToList();
                        form.Close();
                        return true;
                    });

                    Assert.Equal(new[] { "A1" }, split);
                }
                finally
                {
                    if (shell != null)
                    {
                        shell.Close();
                    }
                    Close(dir);
                }
            }
        }
    }
}
