using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.DOUYINOrderPrint.Tests
{
    /// <summary>
    /// 系统设置 → 虚假发货预防: 预发货检测 (the list's item, its start dialog, then the check that OrderListPresenter.UpdateOrderDeliveryMessage opens)
    /// and 异常物流跟踪 (the tracking that OrderListPresenter.OnStartExpressSearch opens), as the tool's registers join them, on orders downloaded
    /// from the stand-in whose waybill has a trace at the courier stand-in (kdniao).
    /// </summary>
    public class DouyinExpressTests
    {
        private const string Trace = "[{\"LogisticCode\":\"SF100200300\",\"State\":\"2\",\"Traces\":[{\"Time\":\"2025-12-06 09:00:00\",\"Context\":\"快件已揽收\"},"
            + "{\"Time\":\"2025-12-06 18:00:00\",\"Context\":\"快件到达杭州转运中心\"}]}]";

        private static string Order(string id, string receiver)
        {
            return "{\"shop_id\":\"9001\",\"order_id\":\"" + id + "\",\"order_status\":2,\"create_time\":1765000000,\"update_time\":1765000100,\"pay_time\":1765000050,\"pay_amount\":2990,"
                + "\"post_amount\":0,\"order_amount\":2990,\"buyer_words\":\"\",\"seller_words\":\"\",\"post_receiver\":\"" + receiver + "\",\"post_tel\":\"13800000000\","
                + "\"post_addr\":{\"province\":{\"name\":\"浙江省\",\"id\":\"33\"},\"city\":{\"name\":\"杭州市\",\"id\":\"3301\"},\"town\":{\"name\":\"西湖区\",\"id\":\"330106\"},\"street\":{\"name\":\"文三路\",\"id\":\"1\"},\"detail\":\"100号\"},"
                + "\"sku_order_list\":[{\"order_id\":\"" + id + "001\",\"parent_order_id\":\"" + id + "\",\"product_id\":\"77\",\"product_name\":\"保温杯\",\"sku_id\":\"7701\",\"item_num\":1,\"origin_amount\":2990,"
                + "\"pay_amount\":2990,\"order_status\":2,\"code\":\"BWB-1\",\"after_sale_info\":{\"after_sale_status\":0},\"spec\":[{\"name\":\"颜色\",\"value\":\"白\"}]}]}";
        }

        /// <summary>
        /// Two waiting orders from the stand-in into the tool's database db; the first is given the courier 顺丰速运 (the shell's courier list and its
        /// Douyin code, base data) and the waybill whose trace the courier stand-in holds.
        /// </summary>
        private static IList<Bill_order> DownloadTwo(ToolSite site, MarketSite market, Session db)
        {
            market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"抖店一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
            market.Put("douyin", "orders", "[" + Order("4001", "张三") + "," + Order("4002", "李四") + "]");
            market.Put("kdniao", "traces", Trace);
            Session shellDb = new Session();
            shellDb.ExecuteNonQuery("insert into sys_shipCompany (name, code, del) values ('顺丰速运', 'SF', 0)");
            shellDb.ExecuteNonQuery("insert into sys_sysShipCompany (sysId, name, value, del) values (50, '顺丰速运', 'shunfeng', 0)");
            ObjectGetter.GetService<IDownloadBaseService>().Download(new DbEntity.ViewEntity.OrderConditionEntity { ShopId = site.ShopId, IsSearchByCode = true, OrderCodes = "4001;4002", CreateOrUpdate = "Create" });
            IList<Bill_order> orders = db.GetEntityListByWhere<Bill_order>("1=1 order by ordercode");
            orders[0].Logisticscompanyid = Convert.ToInt32(shellDb.ExecuteScalar("select id from sys_shipCompany where code='SF'"));
            orders[0].Logisticscompany = "顺丰速运";
            orders[0].Logisticsno = "SF100200300";
            db.UpdateByKey(orders[0]);
            return orders;
        }

        /// <summary>
        /// Runs start and hands every dialog it opens to user on each tick until user answers true.
        /// </summary>
        private static void UseDialogs(Func<Form, bool> user, Action start)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (user(form))
                    {
                        timer.Stop();
                        return;
                    }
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

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void PreShipCheck_FromTheListsItem_ShowsTheWaitingOrderWithAWaybillShippable_AndShipsIt()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                // the tool's database where the program keeps it (Tool/DYXDORDER/DB/nsdata.sdf), which the order modules open too
                string folder = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), "DYXDORDER");
                Directory.CreateDirectory(Path.Combine(folder, "DB"));
                try
                {
                    CommonData.Initial(new View.ToolView { Code = "DYXDORDER" }, "Data source=" + Path.Combine(folder, "DB", "nsdata.sdf"));
                    Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                    foreach (string script in new[] { "douyinorder.sql", "dzmdinfo.sql", "logisticstmp.sql", "deliverytmp.sql", "smstmp.sql", "subplatformmodule.sql" })
                    {
                        Jalrero.OrderCommon.Common.ModuleTables.Apply(db, typeof(View.ToolView).Assembly, script);
                    }
                    // the order modules' registers, as the shell runs those of the tool folder, and the tables the order module's upgrade makes at the tool's start;
                    // of each module the copy that the tool is bound to
                    foreach (string module in new[] { "Common", "PrintInfo", "SmsTmp", "DeliveryTmp", "SubPlatformModule", "LogisticsTmp", "DzmdInfo" })
                    {
                        string name = "Jalrero.OrderCommon." + module;
                        ContainerBuilderFactory.GetContainerBuilderFromAssebly(ToolSite.BoundModule(name)).Build(ObjectGetter.Container);
                    }
                    typeof(Jalrero.OrderCommon.Common.CommonData).Assembly.GetType("Jalrero.OrderCommon.Common.UpdateDbSql").GetMethod("UpdataDBStructure").Invoke(null, new object[] { db });
                    IList<Bill_order> orders = DownloadTwo(site, market, db);
                    // the tool's list as it starts (its 待发货 rows), both orders chosen: one with a waybill, one without
                    IOrderListPresenter presenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                    presenter.Start();
                    View.OrderListView list = ((View.OrderListAndDetailView)presenter.GetType().GetProperty("View", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter)).GetOrderListView();
                    // the list's start sets its promotion window going in 20 s (OnStartPreferetialView), which would open in a later test's container: stopped
                    ((Timer)Field(list, "_timerStartPreferential")).Stop();
                    Assert.Equal(2, list.dgvOrderList.Rows.Count);
                    list.dgvOrderList.SelectAll();
                    string checkedState = null;
                    string result = null;
                    List<string> others = new List<string>();

                    UseDialogs(form =>
                    {
                        if (form is jalrero.PDDOrderPrint.View.OnStartButtonView)
                        {
                            // 预发货检测 (the first choice), 确定
                            Click(form, "btnCheckExpress_Click");
                            return false;
                        }
                        View.BillOrderExpressCheckView check = form as View.BillOrderExpressCheckView;
                        if (form.GetType().Name == "ProgressForm")
                        {
                            return false;
                        }
                        if (check == null)
                        {
                            others.Add(form.GetType().Name + ": " + string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                            form.Close();
                            return false;
                        }
                        if (check.dgvOrders.Rows.Count == 0 || Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "ProgressForm"))
                        {
                            return false;
                        }
                        string state = Convert.ToString(check.dgvOrders.Rows[0].Cells["state"].Value);
                        if (checkedState == null)
                        {
                            if (!((Control)Field(check, "btnSend")).Enabled)
                            {
                                // the check has not answered yet
                                return false;
                            }
                            // the trace found: 可发货; 发货
                            checkedState = state;
                            Click(check, "btnSend_Click");
                            return false;
                        }
                        if (check.IsSendItem || state == checkedState)
                        {
                            return false;
                        }
                        result = state;
                        check.Close();
                        return true;
                    }, () => Click(list, "ToolSearchExpress_Click"));

                    Assert.Empty(others);
                    Assert.Equal("可发货", checkedState);
                    Assert.Equal("发货成功", result);
                    Bill_order checkedOrder = db.GetEntityByKey<Bill_order>(orders[0].Id);
                    // the courier's 在途 is the tool's 在途1, with a step of the trace
                    Assert.Equal((int)EnumLogisticsState.在途1, checkedOrder.ExpressState);
                    Assert.Contains("快件", checkedOrder.ExpressMessage);
                    Assert.Equal((int)OrderStateEnum.已发货, checkedOrder.State);
                    JObject shipped = JArray.Parse(market.Read("douyin", "orders")).OfType<JObject>().Single(o => (string)o["order_id"] == "4001");
                    Assert.Equal("SF100200300", (string)shipped["logistics_info"][0]["tracking_no"]);
                }
                finally
                {
                    System.Data.SQLite.SQLiteConnection.ClearAllPools();
                    // a file the tool's threads still write (its log) can stop the first try: "Directory not empty"
                    for (int attempt = 1; ; attempt++)
                    {
                        try
                        {
                            Directory.Delete(folder, true);
                            break;
                        }
                        catch (IOException) when (attempt < 5)
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                }
            }
        }

        [Fact]
        public void Tracking_ListsTheShippedOrdersTrace_NewestStepFirst()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                Bill_order order = DownloadTwo(site, market, site.Db)[0];
                order.State = (int)OrderStateEnum.已发货;
                order.Deliverytime = DateTime.Now;
                site.Db.UpdateByKey(order);
                IList<ExpressMessageData> found = null;
                string[] row = null;

                UseDialogs(form =>
                {
                    View.BillOrderExpressSearchView view = form as View.BillOrderExpressSearchView;
                    found = view == null ? null : (IList<ExpressMessageData>)Field(view, "_expressDataList");
                    if (found == null || view.dgvOrders.Rows.Count == 0)
                    {
                        return false;
                    }
                    row = new[] { "orderCode", "logisticsNo", "ExpressState", "ExpressMessage" }.Select(c => Convert.ToString(view.dgvOrders.Rows[0].Cells[c].Value)).ToArray();
                    view.Close();
                    return true;
                }, () => ObjectGetter.GetPresenter<IBillOrderExpressSearchPresenter>().Start(new List<Bill_order> { order }));

                Assert.Equal(new[] { "4001", "SF100200300", "在途1", "2025-12-06 18:00:00 快件到达杭州转运中心" }, row);
                Assert.Equal(new[] { "2025-12-06 18:00:00 快件到达杭州转运中心", "2025-12-06 09:00:00 快件已揽收" }, found.Single().MessageList);
            }
        }

        /// <summary>
        /// Both orders of the list chosen, 保存 of the detail pane: the pane's order is saved under its own id, so each order keeps its receiver.
        /// </summary>
        [Fact]
        public void SaveDetail_WithBothOrdersChosen_SavesThePanesOrderUnderItsOwnId()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                // the tool's database and modules as the list's start needs them (as in the pre-ship check above)
                string folder = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), "DYXDORDER");
                Directory.CreateDirectory(Path.Combine(folder, "DB"));
                try
                {
                    CommonData.Initial(new View.ToolView { Code = "DYXDORDER" }, "Data source=" + Path.Combine(folder, "DB", "nsdata.sdf"));
                    Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                    foreach (string script in new[] { "douyinorder.sql", "dzmdinfo.sql", "logisticstmp.sql", "deliverytmp.sql", "smstmp.sql", "subplatformmodule.sql" })
                    {
                        Jalrero.OrderCommon.Common.ModuleTables.Apply(db, typeof(View.ToolView).Assembly, script);
                    }
                    foreach (string module in new[] { "Common", "PrintInfo", "SmsTmp", "DeliveryTmp", "SubPlatformModule", "LogisticsTmp", "DzmdInfo" })
                    {
                        ContainerBuilderFactory.GetContainerBuilderFromAssebly(ToolSite.BoundModule("Jalrero.OrderCommon." + module)).Build(ObjectGetter.Container);
                    }
                    typeof(Jalrero.OrderCommon.Common.CommonData).Assembly.GetType("Jalrero.OrderCommon.Common.UpdateDbSql").GetMethod("UpdataDBStructure").Invoke(null, new object[] { db });
                    DownloadTwo(site, market, db);
                    IOrderListPresenter presenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                    presenter.Start();
                    View.OrderListView list = ((View.OrderListAndDetailView)presenter.GetType().GetProperty("View", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter)).GetOrderListView();
                    ((Timer)Field(list, "_timerStartPreferential")).Stop();
                    // the first row clicked, then both chosen
                    list.dgvOrderList.CurrentCell = list.dgvOrderList.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    list.dgvOrderList.SelectAll();
                    Func<string[]> receivers = () => db.GetEntityListByWhere<Bill_order>("1=1 order by id").Select(o => o.Ordercode + " " + o.Receivername + " " + o.EncryptReceiverName).ToArray();
                    string[] before = receivers();

                    UseDialogs(form => { form.Close(); return true; }, () => Click(list, "btnSave_Click"));

                    Assert.Equal(before, receivers());
                }
                finally
                {
                    System.Data.SQLite.SQLiteConnection.ClearAllPools();
                    // a file the tool's threads still write (its log) can stop the first try: "Directory not empty"
                    for (int attempt = 1; ; attempt++)
                    {
                        try
                        {
                            Directory.Delete(folder, true);
                            break;
                        }
                        catch (IOException) when (attempt < 5)
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                }
            }
        }
    }
}
