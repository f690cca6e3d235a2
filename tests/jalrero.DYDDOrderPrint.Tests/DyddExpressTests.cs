using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.DYDDOrderPrint.Tests
{
    /// <summary>
    /// 系统设置 → 虚假发货预防: 预发货检测 (the list's item, its start dialog, then the check that OrderListPresenter.UpdateOrderDeliveryMessage opens)
    /// and 异常物流跟踪 (the tracking that OrderListPresenter.OnStartExpressSearch opens), as the tool's registers join them, on orders downloaded
    /// (factory orders) from the stand-in whose waybill has a trace at the courier stand-in (kdniao).
    /// </summary>
    public class DyddExpressTests
    {
        private const string Trace = "[{\"LogisticCode\":\"SF100200300\",\"State\":\"2\",\"Traces\":[{\"Time\":\"2025-12-06 09:00:00\",\"Context\":\"快件已揽收\"},"
            + "{\"Time\":\"2025-12-06 18:00:00\",\"Context\":\"快件到达杭州转运中心\"}]}]";

        private static string Order(string id, int count)
        {
            return "{\"shop_id\":\"9001\",\"distr_order_id\":\"" + id + "\",\"user_id\":7001,\"user_name\":\"抖店甲\",\"distr_time\":1764999900,\"update_time\":1765000000,\"distr_status\":1,"
                + "\"product_name\":\"保温杯\",\"product_count\":" + count + ",\"product_id\":\"77\",\"product_price\":1990,\"sku_spec\":\"白色\",\"out_sku_id\":\"BWB-1\",\"receiver_id\":\"R1\","
                + "\"province\":\"浙江省\",\"city\":\"杭州市\",\"district\":\"西湖区\",\"street\":\"文三路\"}";
        }

        /// <summary>
        /// Two waiting factory orders from the stand-in into the tool's database db; the first is given the courier 顺丰速运 (id 10, whose platform
        /// code the order module's getter gives) and the waybill whose trace the courier stand-in holds.
        /// </summary>
        private static IList<Bill_order> DownloadTwo(ToolSite site, MarketSite market, Session db)
        {
            market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"厂家一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
            market.Put("douyin", "distr_orders", "[" + Order("5001", 2) + "," + Order("5002", 5) + "]");
            market.Put("kdniao", "traces", Trace);
            DateTime epoch = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            ObjectGetter.GetService<IDownloadBaseService>().GetOrderTotalResults(new DbEntity.ViewEntity.OrderConditionEntity
            {
                ShopId = site.ShopId, State = "1", StartTime = epoch.AddSeconds(1764999000), EndTime = epoch.AddSeconds(1765001000), CreateOrUpdate = "Update"
            });
            IList<Bill_order> orders = db.GetEntityListByWhere<Bill_order>("1=1 order by ordercode");
            orders[0].Logisticscompanyid = 10;
            orders[0].Logisticscompany = "顺丰速运";
            orders[0].Logisticsno = "SF100200300";
            db.UpdateByKey(orders[0]);
            return orders;
        }

        /// <summary>
        /// The tool's database where the program keeps it (Tool/DYDDORDER/DB/nsdata.sdf), which the order modules open too.
        /// </summary>
        private static readonly string ToolFolder = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), "DYDDORDER");

        /// <summary>
        /// Opens the tool's database in ToolFolder with its and the order modules' tables, the order modules' registers added as the shell runs
        /// those of the tool folder, and the tables the order module's upgrade makes at the tool's start.
        /// </summary>
        private static Session OpenToolFolderDb()
        {
            Directory.CreateDirectory(Path.Combine(ToolFolder, "DB"));
            CommonData.Initial(new View.ToolView { Code = "DYDDORDER" }, "Data source=" + Path.Combine(ToolFolder, "DB", "nsdata.sdf"));
            Session db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            foreach (string script in new[] { "dyddorder.sql", "dzmdinfo.sql", "logisticstmp.sql", "deliverytmp.sql", "smstmp.sql", "subplatformmodule.sql" })
            {
                Jalrero.OrderCommon.Common.ModuleTables.Apply(db, typeof(View.ToolView).Assembly, script);
            }
            // of each module the copy that the tool is bound to
            foreach (string module in new[] { "Common", "PrintInfo", "SmsTmp", "DeliveryTmp", "SubPlatformModule", "LogisticsTmp", "DzmdInfo" })
            {
                string name = "Jalrero.OrderCommon." + module;
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(ToolSite.BoundModule(name)).Build(ObjectGetter.Container);
            }
            typeof(Jalrero.OrderCommon.Common.CommonData).Assembly.GetType("Jalrero.OrderCommon.Common.UpdateDbSql").GetMethod("UpdataDBStructure").Invoke(null, new object[] { db });
            return db;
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
            start();
            timer.Stop();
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
                string folder = ToolFolder;
                try
                {
                    Session db = OpenToolFolderDb();
                    IList<Bill_order> orders = DownloadTwo(site, market, db);
                    // the tool's list as it starts (its 待发货 rows), both orders chosen: one with a waybill, one without
                    IOrderListPresenter presenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                    presenter.Start();
                    View.OrderListView list = ((View.OrderListAndDetailView)presenter.GetType().GetProperty("View", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter)).GetOrderListView();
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
                    Assert.Equal((int)LogisticsStateEnum.在途1, checkedOrder.ExpressState);
                    Assert.Contains("快件", checkedOrder.ExpressMessage);
                    Assert.Equal((int)OrderStateEnum.发货成功, checkedOrder.State);
                    JObject shipped = JArray.Parse(market.Read("douyin", "distr_orders")).OfType<JObject>().Single(o => (string)o["distr_order_id"] == "5001");
                    Assert.Equal(2, (int)shipped["distr_status"]);
                    Assert.Equal("SF100200300", (string)shipped["track_no"]);
                }
                finally
                {
                    System.Data.SQLite.SQLiteConnection.ClearAllPools();
                    Directory.Delete(folder, true);
                }
            }
        }

        /// <summary>
        /// 打印发货单 on one of two waiting orders to the same receiver asks whether to print the other with it (orders that hold the
        /// receiver's name and mobile, as the detail's 保存 keeps them: the list's merge query groups by those; the download keeps none).
        /// </summary>
        [Fact]
        public void PrintDelivery_OfOneOfTwoOrdersToOneReceiver_AsksWhetherToMergeTheOther()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                try
                {
                    Session db = OpenToolFolderDb();
                    foreach (Bill_order order in DownloadTwo(site, market, db))
                    {
                        order.Receivername = "张三";
                        order.Receivermobile = "13800000000";
                        db.UpdateByKey(order);
                    }
                    IOrderListPresenter presenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                    presenter.Start();
                    View.OrderListView list = ((View.OrderListAndDetailView)presenter.GetType().GetProperty("View", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter)).GetOrderListView();
                    // the list's promotion timer, which would fire in a later test
                    ((Timer)Field(list, "_timerStartPreferential")).Stop();
                    list.dgvOrderList.ClearSelection();
                    list.dgvOrderList.Rows[0].Selected = true;
                    string asked = null;

                    UseDialogs(form =>
                    {
                        if (form is View.SearchMessageShow)
                        {
                            asked = form.Controls.OfType<TextBox>().Single().Text;
                            form.DialogResult = DialogResult.No;
                        }
                        else if (form.GetType().Name != "ProgressForm")
                        {
                            form.Close();
                        }
                        return false;
                    }, () => Click(list, "tsPrintDelivery_Click"));

                    Assert.Equal("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", asked);
                }
                finally
                {
                    System.Data.SQLite.SQLiteConnection.ClearAllPools();
                    Directory.Delete(ToolFolder, true);
                }
            }
        }

        /// <summary>
        /// 套打 (several printers) → a row's 设置打印信息: after the print settings the row is reloaded by its order code, which also gives
        /// the order's twin (the code with "A"); the row keeps its own order.
        /// </summary>
        [Fact]
        public void SeveralPrintersPrint_RowSettings_KeepTheRowsOwnOrder()
        {
            using (ToolSite site = new ToolSite())
            {
                try
                {
                    Session db = OpenToolFolderDb();
                    foreach (string code in new[] { "5001", "5001A" })
                    {
                        db.Insert(new Bill_order { Ordercode = code, Shopid = site.ShopId, State = 1, Receivername = "张三", Modifytime = DateTime.Now });
                    }
                    IList<Bill_order> order = db.GetEntityListByWhere<Bill_order>("ordercode={0}", "5001");
                    string kept = null;
                    bool clicked = false;

                    UseDialogs(form =>
                    {
                        View.DeliveryAndLogisticsPluralityPrintView print = form as View.DeliveryAndLogisticsPluralityPrintView;
                        if (print == null)
                        {
                            form.Close();
                        }
                        else if (!clicked)
                        {
                            clicked = true;
                            DataGridView grid = print.dgvPrintInfo;
                            print.BeginInvoke((Action)(() =>
                            {
                                print.GetType().GetMethod("dgvPrintInfo_CellMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(print, new object[] { grid,
                                    new DataGridViewCellMouseEventArgs(grid.Columns["SetPrint"].Index, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                                kept = ((Bill_order)grid.Rows[0].Tag).Ordercode;
                                print.Close();
                            }));
                        }
                        return false;
                    }, () => ObjectGetter.GetPresenter<IOrdersPrintPresenter>().StartDeliveryAndLogisticsPluralityView(order));

                    Assert.Equal("5001", kept);
                }
                finally
                {
                    System.Data.SQLite.SQLiteConnection.ClearAllPools();
                    Directory.Delete(ToolFolder, true);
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
                order.State = (int)OrderStateEnum.发货成功;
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

                Assert.Equal(new[] { "5001", "SF100200300", "在途1", "2025-12-06 18:00:00 快件到达杭州转运中心" }, row);
                Assert.Equal(new[] { "2025-12-06 18:00:00 快件到达杭州转运中心", "2025-12-06 09:00:00 快件已揽收" }, found.Single().MessageList);
            }
        }
    }
}
