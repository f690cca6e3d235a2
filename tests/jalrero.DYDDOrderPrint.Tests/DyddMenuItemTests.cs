using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.DYDDOrderPrint.Tests
{
    /// <summary>
    /// The menu items of the list that OrderListPresenter opens through the presenters it resolves (批量修改 → 打印信息 / 发货人信息, 删除历史订单,
    /// 排序, 顺丰月结账号设置), as the tool's registers join them, on two orders downloaded from the stand-in; each dialog is used as a user would.
    /// </summary>
    public class DyddMenuItemTests
    {
        private static IList<Bill_order> DownloadTwo(ToolSite site, MarketSite market)
        {
            market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"厂家一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
            market.Put("douyin", "distr_orders", "[" + string.Join(",", new[] { "5001", "5002" }.Select((id, i) => "{\"shop_id\":\"9001\",\"distr_order_id\":\"" + id
                + "\",\"user_id\":7001,\"user_name\":\"抖店甲\",\"distr_time\":1764999900,\"update_time\":1765000000,\"distr_status\":1,\"product_name\":\"保温杯\",\"product_count\":"
                + (i == 0 ? 2 : 5) + ",\"product_id\":\"77\",\"product_price\":1990,\"sku_spec\":\"白色\",\"out_sku_id\":\"BWB-1\",\"receiver_id\":\"R1\",\"province\":\"浙江省\","
                + "\"city\":\"杭州市\",\"district\":\"西湖区\",\"street\":\"文三路\"}")) + "]");
            DateTime epoch = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            DownloadMessage message = ObjectGetter.GetService<IDownloadBaseService>().GetOrderTotalResults(new OrderConditionEntity
            {
                ShopId = site.ShopId, State = "1", StartTime = epoch.AddSeconds(1764999000), EndTime = epoch.AddSeconds(1765001000), CreateOrUpdate = "Update"
            });
            Assert.True(message.IsOk, message.ErrorMessage);
            return site.Db.GetEntityListByWhere<Bill_order>("1=1 order by ordercode");
        }

        /// <summary>
        /// Runs start, which shows a dialog of type name viewName, and hands the open dialog to user on each tick until user answers true.
        /// </summary>
        private static void UseDialog(string viewName, Func<Form, bool> user, Action start)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form view = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == viewName);
                if (view != null && user(view))
                {
                    timer.Stop();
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

        private static void Click(Form view, string handler)
        {
            view.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void BatchEdit_PrintInfoSavesPrinterAndWaybillOnTheOfferedOrders_AndSalerInfoGivesThemTheShopsSender()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                IList<int> ids = DownloadTwo(site, market).Select(o => o.Id).ToList();
                // the express module's templates, which the dialog's template chooser lists
                Jalrero.OrderCommon.Common.ModuleTables.Apply(site.Db, typeof(Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao).Assembly, "logisticstmp.sql");
                IList<Bill_order> offered = null;
                IList<Bill_order> printed;
                UseDialog("BatchEditPrintInfoView", view =>
                {
                    // 确定 after the template's checks: the chosen printer and waybill number go onto the listed orders
                    offered = (IList<Bill_order>)Field(view, "_billOrdersList");
                    foreach (Bill_order order in offered)
                    {
                        order.Logisticsprinter = "PrintToFile";
                        order.Logisticsno = "SF000" + order.Ordercode;
                    }
                    ((IBatchEditPrintInfoPresenter)view.GetType().GetProperty("Presenter").GetValue(view)).OnUpdateBill(offered);
                    view.DialogResult = DialogResult.OK;
                    return true;
                }, () => Assert.Equal(DialogResult.OK, ObjectGetter.GetPresenter<IBatchEditPrintInfoPresenter>().Start(ids, out printed)));
                Assert.Equal(2, offered.Count);
                Assert.Equal("SF0005002", site.Db.GetFristEntityByWhere<Bill_order>("ordercode={0}", "5002").Logisticsno);
                Assert.Equal("PrintToFile", site.Db.GetFristEntityByWhere<Bill_order>("ordercode={0}", "5001").Logisticsprinter);

                ObjectGetter.GetPresenter<IManageDeleveryPresenter>().OnUpdateOrInsertDeliveryAddresses(new Bill_deliveryAddress { Contact = "王发货", Province = "浙江省", City = "杭州市", District = "西湖区", Streetaddress = "仓库2号", Modifytime = DateTime.Now });
                Bill_deliveryAddress sender = site.Db.GetEntityListByWhere<Bill_deliveryAddress>("1=1").Single();
                ObjectGetter.GetPresenter<IChooseDiffPeoplePresenter>().UpdateShopDefault(new Sys_ShopDefault { Shopid = site.ShopId, Shopname = "厂家一号", deliveryAddressId = sender.Id, Peopleinfo = "王发货", Modifytime = DateTime.Now });
                IList<Bill_order> edited;
                UseDialog("BatchEditSalerInfoView", view => { Click(view, "btnOk_Click"); return true; },
                    () => Assert.Equal(DialogResult.OK, ObjectGetter.GetPresenter<IBatchEditSalerInfoPresenter>().Start(ids, out edited)));
                Assert.All(site.Db.GetEntityListByWhere<Bill_order>("1=1"), order => Assert.Equal(sender.Id, order.Deliveryaddressid));
            }
        }

        [Fact]
        public void DeleteHistory_RemovesTheShopsOrdersTradedBeforeTheChosenTime()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                DownloadTwo(site, market);
                bool asked = false;
                UseDialog("BatchDeleteOrderListView", view =>
                {
                    // 删除 (after its confirmation) with a time after the orders'; the window closes once the service reports its end
                    if (!asked)
                    {
                        asked = true;
                        ((IBatchDeleteOrderListPresenter)view.GetType().GetProperty("Presenter").GetValue(view)).OnDeleteOrderList(DateTime.Now.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"));
                        return false;
                    }
                    if ((bool)view.GetType().GetField("Flag").GetValue(view))
                    {
                        return false;
                    }
                    view.Close();
                    return true;
                }, () => ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>().Start(site.ShopId));
                // The worker raises its finish once more on its way out (through InvokeLabel): pump until it has ended.
                Dictionary<int, Thread> workers = (Dictionary<int, Thread>)typeof(Service.BatchDeleteOrderListService).GetField("_threadList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                for (int i = 0; i < 300 && workers.Values.Any(t => t.IsAlive); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                Assert.Empty(site.Db.GetEntityListByWhere<Bill_order>("1=1"));
                Assert.Empty(site.Db.GetEntityListByWhere<Bill_orderProduct>("1=1"));
            }
        }

        [Fact]
        public void Sort_ChosenColumnAndDirection_OrderTheList()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                DownloadTwo(site, market);
                UseDialog("BilllOrderSortSettingView", view =>
                {
                    // 数量 moved to the sort columns, 降序, 保存
                    ListBox columns = (ListBox)Field(view, "lstColumns");
                    object nums = columns.Items.Cast<KeyValuePair<string, string>>().Single(c => c.Key == "nums");
                    columns.Items.Remove(nums);
                    ((ListBox)Field(view, "lstSort")).Items.Add(nums);
                    ((RadioButton)Field(view, "rdDesc")).Checked = true;
                    Click(view, "btnSave_Click");
                    return true;
                }, () => ObjectGetter.GetPresenter<IBillOrderSortSettingPresenter>().Start());

                IList<Bill_order> listed = ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(new OrderListSearchConditionEntity
                {
                    shopId = site.ShopId, orderState = 1, printState = 0, shipCompanyId = -1, combinationSort = "0", pageNum = 1
                }).billOrderList;
                Assert.Equal(new[] { "5002", "5001" }, listed.Select(o => o.Ordercode));
            }
        }

        [Fact]
        public void SFAccount_KeepsTheMonthAccountAndCardThePrintReads()
        {
            using (new ToolSite())
            {
                UseDialog("AddDzmdInfoView", view =>
                {
                    view.Controls.Find("txtMonthAccount", true).Single().Text = "0571123456";
                    view.Controls.Find("txtCardNumber", true).Single().Text = "CARD01";
                    ((Button)view.Controls.Find("btnOK", true).Single()).PerformClick();
                    return true;
                }, () => ObjectGetter.GetPresenter<IAddDzmdInfoPresenter>().Start());

                Assert.Equal("0571123456", ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", ""));
                Assert.Equal("CARD01", ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", ""));
            }
        }
    }
}
