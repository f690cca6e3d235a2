using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.Dao;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.DOUYINOrderPrint.Tests
{
    public class DouyinJobTests
    {
        private const string Order4001 = "{\"shop_id\":\"9001\",\"shop_name\":\"抖店一号\",\"order_id\":\"4001\",\"order_status\":2,\"order_status_desc\":\"备货中\","
            + "\"create_time\":1765000000,\"update_time\":1765000100,\"pay_time\":1765000050,\"pay_amount\":2990,\"post_amount\":0,\"order_amount\":2990,"
            + "\"buyer_words\":\"尽快发货\",\"seller_words\":\"\",\"post_receiver\":\"张三\",\"post_tel\":\"13800000000\","
            + "\"post_addr\":{\"province\":{\"name\":\"浙江省\",\"id\":\"33\"},\"city\":{\"name\":\"杭州市\",\"id\":\"3301\"},\"town\":{\"name\":\"西湖区\",\"id\":\"330106\"},\"street\":{\"name\":\"文三路\",\"id\":\"1\"},\"detail\":\"100号\"},"
            + "\"sku_order_list\":[{\"order_id\":\"4001001\",\"parent_order_id\":\"4001\",\"product_id\":\"77\",\"product_name\":\"保温杯\",\"sku_id\":\"7701\",\"item_num\":1,\"origin_amount\":2990,\"pay_amount\":2990,\"order_status\":2,\"code\":\"BWB-1\",\"after_sale_info\":{\"after_sale_status\":0},\"spec\":[{\"name\":\"颜色\",\"value\":\"白\"}]}]}";

        [Fact]
        public void ToolRegisters_JoinTheDownloadListAndSendServices()
        {
            using (new ToolSite())
            {
                Assert.IsType<Service.DownloadOfDYOrderDetailService>(ObjectGetter.GetService<IDownloadBaseService>());
                Assert.IsType<Service.OrderListService>(ObjectGetter.GetService<IOrderListService>());
                Assert.IsType<Service.BatchSendItemService>(ObjectGetter.GetService<IBatchSendItemService>());
            }
        }

        [Fact]
        public void DownloadByOrderCode_SavesThePlatformOrderAsWaitingForDelivery()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"抖店一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
                market.Put("douyin", "orders", "[" + Order4001 + "]");
                IDownloadBaseService service = ObjectGetter.GetService<IDownloadBaseService>();

                DownloadMessage message = service.Download(new OrderConditionEntity { ShopId = site.ShopId, IsSearchByCode = true, OrderCodes = "4001", CreateOrUpdate = "Create" });

                Bill_order order = site.Db.GetEntityListByWhere<Bill_order>("1=1").Single();
                Assert.True(message.IsOk, message.ErrorMessage);
                Assert.Equal("4001", order.Ordercode);
                Assert.Equal((int)OrderStateEnum.等待发货, order.State);
                Assert.Equal("张三", order.Receivername);
                Assert.Equal(29.9m, order.Payment);
                Assert.Equal("保温杯", site.Db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single().Productname);
            }
        }

        /// <summary>
        /// 下载失败订单 retries the codes kept under MELLEDORFailCode: a code the platform has not is kept there once the download ends, and the
        /// retry by that list saves it once the platform has it.
        /// </summary>
        [Fact]
        public void DownloadByOrderCodes_KeepsTheCodeThatFailedForTheRetry()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"抖店一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
                market.Put("douyin", "orders", "[" + Order4001 + "]");
                // the local user every login takes, whose settings these are
                CurrentLoginUser.UserName = "默认用户";

                DownloadMessage message = ObjectGetter.GetService<IDownloadBaseService>().Download(new OrderConditionEntity { ShopId = site.ShopId, IsSearchByCode = true, OrderCodes = "4001;4009", CreateOrUpdate = "Create" });

                Assert.True(message.IsOk, message.ErrorMessage);
                Assert.Equal("4001", site.Db.GetEntityListByWhere<Bill_order>("1=1").Single().Ordercode);
                Assert.Equal("4009A;", Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORFailCode", "MELLEDORCode", ""));

                // 下载失败订单, once the platform has the order: the kept list is downloaded by code
                market.Put("douyin", "orders", "[" + Order4001 + "," + Order4001.Replace("4001", "4009") + "]");
                ObjectGetter.GetService<IDownloadBaseService>().Download(new OrderConditionEntity { ShopId = site.ShopId, IsSearchByCode = true, OrderCodes = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORFailCode", "MELLEDORCode", ""), CreateOrUpdate = "Create" });
                Assert.Equal(new[] { "4001", "4009" }, site.Db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).OrderBy(c => c).ToArray());
            }
        }

        [Fact]
        public void DownloadByCreateTime_TakesTheAskedStatesOfTheSpan_AndTheListCountsThemByState()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"抖店一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
                string shippedOrder = Order4001.Replace("4001", "4002").Replace("\"order_status\":2", "\"order_status\":3");
                string oldOrder = Order4001.Replace("4001", "4003").Replace("1765000000", "1700000000");
                market.Put("douyin", "orders", "[" + Order4001 + "," + shippedOrder + "," + oldOrder + "]");
                System.DateTime epoch = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

                DownloadMessage message = ObjectGetter.GetService<IDownloadBaseService>().Download(new OrderConditionEntity
                {
                    ShopId = site.ShopId,
                    State = "2",
                    StartTime = epoch.AddSeconds(1764990000),
                    EndTime = epoch.AddSeconds(1765010000),
                    CreateOrUpdate = DbEntity.Enum.DownloadTypeEnum.WithCreateTime.ToString()
                });

                Assert.True(message.IsOk, message.ErrorMessage);
                Assert.Equal("4001", site.Db.GetEntityListByWhere<Bill_order>("1=1").Single().Ordercode);
                int count;
                ObjectGetter.GetService<IOrderListService>().GetTotalPageCount(new OrderListSearchConditionEntity { shopId = site.ShopId, orderState = 0 }, out count);
                Assert.Equal(1, count);

                // the list's view shown as the shell opens the tool (MainPresenter.OpenTool: AddToolView, DisplayPage, then the tool's OpenTool,
                // whose OrderListPresenter.Start shows it) in its window at the default size: each item of the tool bar is drawn whole inside
                // it, clear of the others (系统设置 lay over 下载订单)
                Renrafen.ToolBox.IView.IMainView main = ObjectGetter.GetView<Renrafen.ToolBox.IView.IMainView>();
                System.Windows.Forms.Form window = (System.Windows.Forms.Form)main;
                window.Show();
                main.AddToolView(CommonData.ToolView, true);
                main.DisplayPage("DYXDORDER", null);
                new View.OrderListAndDetailView().ShowView();
                System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.ToolStrip bar = (System.Windows.Forms.ToolStrip)CommonData.ToolView.Controls.Find("tsMain", true).Single();
                System.Windows.Forms.ToolStripItem[] items = bar.Items.Cast<System.Windows.Forms.ToolStripItem>().ToArray();
                Assert.Equal(new System.Drawing.Size(1134, 807), window.ClientSize);
                foreach (System.Windows.Forms.ToolStripItem item in items)
                {
                    Assert.True(item.Placement == System.Windows.Forms.ToolStripItemPlacement.Main && bar.ClientRectangle.Contains(item.Bounds), item.Text + " " + item.Placement + " " + item.Bounds);
                    Assert.DoesNotContain(items, other => other != item && other.Bounds.IntersectsWith(item.Bounds));
                }
                // the detail's 买家留言 and its box, which the designer puts in one cell, stand in that row as .NET lays them out: the label, then the box
                System.Windows.Forms.Control label = CommonData.ToolView.Controls.Find("labelControl5", true).Single();
                System.Windows.Forms.Control box = CommonData.ToolView.Controls.Find("txtBuyerMessage", true).Single();
                Assert.True(label.Width > 0 && label.Right <= box.Left && box.Width > 0 && label.Bottom > box.Top && label.Top < box.Bottom, "买家留言 at " + label.Bounds + ", its box at " + box.Bounds);
                window.Dispose();
            }
        }

        [Fact]
        public void SendItem_ShipsTheOrderOnThePlatform_AndAShippedOrderIsRefusedWithThePlatformsMessage()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"抖店一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
                market.Put("douyin", "orders", "[" + Order4001 + "]");
                // the shell's courier list and the platform's code of the courier (base data)
                Renrafen.DataUtil.Session shellDb = new Renrafen.DataUtil.Session();
                shellDb.ExecuteNonQuery("insert into sys_shipCompany (name, code, del) values ('圆通速递', 'YTO', 0)");
                int companyId = System.Convert.ToInt32(shellDb.ExecuteScalar("select id from sys_shipCompany where code='YTO'"));
                shellDb.ExecuteNonQuery("insert into sys_sysShipCompany (sysId, name, value, del) values (50, '圆通速递', 'yuantong', 0)");
                ObjectGetter.GetService<IDownloadBaseService>().Download(new OrderConditionEntity { ShopId = site.ShopId, IsSearchByCode = true, OrderCodes = "4001", CreateOrUpdate = "Create" });
                Bill_order order = site.Db.GetEntityListByWhere<Bill_order>("1=1").Single();
                order.Logisticsno = "YT100200300";
                order.Logisticscompanyid = companyId;

                IBatchSendItemService service = ObjectGetter.GetService<IBatchSendItemService>();
                List<SendItemStateEntity> states = null;
                ManualResetEvent done = new ManualResetEvent(false);
                service.SendItemFinished += delegate (List<SendItemStateEntity> list) { states = list; done.Set(); };
                service.SendItem(new List<Bill_order> { order });
                Assert.True(Finished(done));
                Assert.True(states.Single().Success, states.Single().Errors);
                JObject shipped = JArray.Parse(market.Read("douyin", "orders")).OfType<JObject>().Single();
                Assert.Equal(3, (int)shipped["order_status"]);
                Assert.Equal("YT100200300", (string)shipped["logistics_info"][0]["tracking_no"]);
                Assert.Equal((int)OrderStateEnum.已发货, site.Db.GetEntityByKey<Bill_order>(order.Id).State);

                done.Reset();
                service.SendItem(new List<Bill_order> { order });
                Assert.True(Finished(done));
                // the service keeps the states of its earlier sends in the list it reports
                Assert.False(states.Last().Success);
                Assert.Contains("订单状态不允许发货", states.Last().Errors);
            }
        }

        [Fact]
        public void DeleteOrders_RemovesTheOrderAndItsProducts()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"抖店一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
                market.Put("douyin", "orders", "[" + Order4001 + "]");
                ObjectGetter.GetService<IDownloadBaseService>().Download(new OrderConditionEntity { ShopId = site.ShopId, IsSearchByCode = true, OrderCodes = "4001", CreateOrUpdate = "Create" });
                Bill_order order = site.Db.GetEntityListByWhere<Bill_order>("1=1").Single();

                ObjectGetter.GetService<IBatchDeleteOrderService>().Delete(new List<int> { order.Id });

                Assert.Empty(site.Db.GetEntityListByWhere<Bill_order>("1=1"));
                Assert.Empty(site.Db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id));
            }
        }

        /// <summary>
        /// 删除历史订单 through the tool's presenter (all shops, as before its dialog names one): the orders placed before the deadline go with their products, a later one stays.
        /// </summary>
        [Fact]
        public void DeleteOrderHistory_RemovesTheShopsOrdersBeforeTheDeadline()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"抖店一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
                market.Put("douyin", "orders", "[" + Order4001 + "," + Order4001.Replace("\"4001", "\"4002").Replace("1765000000", "1767000000") + "]");
                ObjectGetter.GetService<IDownloadBaseService>().Download(new OrderConditionEntity { ShopId = site.ShopId, IsSearchByCode = true, OrderCodes = "4001;4002", CreateOrUpdate = "Create" });
                Assert.Equal(2, site.Db.GetEntityListByWhere<Bill_order>("1=1").Count);
                int gone = site.Db.GetEntityListByWhere<Bill_order>("ordercode={0}", "4001").Single().Id;

                Presenter.BatchDeleteOrderListPresenter presenter = (Presenter.BatchDeleteOrderListPresenter)ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>();
                presenter.OnDeleteOrderList("2025-12-20 00:00:00");
                // The service reports its end through the shell's InvokeLabel (this thread's messages).
                for (int i = 0; i < 300 && presenter.View.Flag; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(100);
                }

                Assert.False(presenter.View.Flag);
                // The worker raises its finish once more on its way out (through InvokeLabel): pump until it has ended, so no call of it reaches the next test's site.
                Dictionary<int, Thread> workers = (Dictionary<int, Thread>)typeof(jalrero.DOUYINOrderPrint.Service.BatchDeleteOrderListService).GetField("_threadList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
                for (int i = 0; i < 300 && workers.Values.Any(t => t.IsAlive); i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(100);
                }
                Assert.Equal("4002", site.Db.GetEntityListByWhere<Bill_order>("1=1").Single().Ordercode);
                Assert.Empty(site.Db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", gone));
            }
        }

        [Fact]
        public void SellerNote_IsSavedAndSentToThePlatformWithItsFlag()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"抖店一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
                market.Put("douyin", "orders", "[" + Order4001 + "]");
                ObjectGetter.GetService<IDownloadBaseService>().Download(new OrderConditionEntity { ShopId = site.ShopId, IsSearchByCode = true, OrderCodes = "4001", CreateOrUpdate = "Create" });
                Bill_order order = site.Db.GetEntityListByWhere<Bill_order>("1=1").Single();
                order.Orderremark = "送小样";
                order.Orderremarkflag = 2;

                IBatchEditSellerNoteService service = ObjectGetter.GetService<IBatchEditSellerNoteService>();
                ManualResetEvent done = new ManualResetEvent(false);
                service.UpdateFinished += delegate { done.Set(); };
                service.Update(new List<Bill_order> { order });
                Assert.True(Finished(done));

                Assert.Equal("送小样", site.Db.GetEntityByKey<Bill_order>(order.Id).Orderremark);
                JObject sent = JArray.Parse(market.Read("douyin", "orders")).OfType<JObject>().Single();
                Assert.Equal("送小样", (string)sent["seller_words"]);
                Assert.Equal(2, (int)sent["seller_remark_stars"]);
            }
        }

        /// <summary>
        /// 批量修改 → 卖家备注 (BatchEditSellerNotePresenter.Start, the dialog shown): once the typed note is saved and sent, the dialog
        /// closes by itself with OK, without asking whether to stop a running edit.
        /// </summary>
        [Fact]
        public void SellerNoteDialog_ClosesByItselfWhenTheNoteIsDone()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"抖店一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
                market.Put("douyin", "orders", "[" + Order4001 + "]");
                ObjectGetter.GetService<IDownloadBaseService>().Download(new OrderConditionEntity { ShopId = site.ShopId, IsSearchByCode = true, OrderCodes = "4001", CreateOrUpdate = "Create" });
                int id = site.Db.GetEntityListByWhere<Bill_order>("1=1").Single().Id;
                bool asked;
                IList<Bill_order> handedBack;

                System.Windows.Forms.DialogResult result = SellerNoteDialogUser.Run(
                    () => ObjectGetter.GetPresenter<IBatchEditSellerNotePresenter>().Start(new List<int> { id }, out handedBack), "送小样", "RB_2", out asked);

                Assert.False(asked);
                Assert.Equal(System.Windows.Forms.DialogResult.OK, result);
                Assert.Equal("送小样", (string)JArray.Parse(market.Read("douyin", "orders")).OfType<JObject>().Single()["seller_words"]);
            }
        }

        /// <summary>
        /// The list's count of the orders in state 4 that have their express slip printed (订单状态 and 打印状态 both chosen).
        /// </summary>
        [Fact]
        public void OrderList_CountsTheOrdersOfStateFourWithAPrintFilter()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"抖店一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
                market.Put("douyin", "orders", "[" + Order4001 + "]");
                ObjectGetter.GetService<IDownloadBaseService>().Download(new OrderConditionEntity { ShopId = site.ShopId, IsSearchByCode = true, OrderCodes = "4001", CreateOrUpdate = "Create" });
                site.Db.ExecuteNonQuery("update bill_order set state = 4, isLogisticsPrinted = 1");

                int count;
                ObjectGetter.GetService<IOrderListService>().GetTotalPageCount(new OrderListSearchConditionEntity { shopId = site.ShopId, orderState = 4, printState = 1 }, out count);

                Assert.Equal(1, count);
            }
        }

        [Fact]
        public void ExportOrders_GivesARowPerOrderProductWithTheChosenFields()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"抖店一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
                market.Put("douyin", "orders", "[" + Order4001 + "]");
                ObjectGetter.GetService<IDownloadBaseService>().Download(new OrderConditionEntity { ShopId = site.ShopId, IsSearchByCode = true, OrderCodes = "4001", CreateOrUpdate = "Create" });
                Bill_order order = site.Db.GetEntityListByWhere<Bill_order>("1=1").Single();
                // the e-waybill module's tables (its split waybill numbers go into the export), as the tool's start applies its script
                Jalrero.OrderCommon.Common.ModuleTables.Apply(site.Db, typeof(Jalrero.OrderCommon.DzmdInfo.Dao.LogisticsNoCountDao).Assembly, "dzmdinfo.sql");

                System.Data.DataTable table = ObjectGetter.GetService<IExportOrderService>().GetExportOrderTable(new List<int> { order.Id });

                System.Data.DataRow row = table.Rows.Cast<System.Data.DataRow>().Single();
                Assert.Equal("4001", row["订单编号"]);
                Assert.Equal("保温杯", row["商品名称"]);
                Assert.Equal("1", row["数量"].ToString());
            }
        }

        [Fact]
        public void ColumnSettings_KeepTheChosenColumnsOfATab()
        {
            using (new ToolSite())
            {
                IColumnShowsSetPresenter presenter = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>();
                // 系统设置 → 列表显示设置 opens on the tool's lists (the first ListBox of its window), then is cancelled
                string[] lists = null;
                EventHandler user = null;
                user = (sender, e) =>
                {
                    View.ColumnShowsSetView view = System.Windows.Forms.Application.OpenForms.OfType<View.ColumnShowsSetView>().FirstOrDefault();
                    if (view == null || !view.Visible || view.InvokeRequired) return;
                    System.Windows.Forms.Application.Idle -= user;
                    lists = view.Controls.OfType<System.Windows.Forms.ListBox>().First().Items.Cast<Bill_grid>().Select(g => g.Gridcode).ToArray();
                    view.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                };
                System.Windows.Forms.Application.Idle += user;
                presenter.Start();
                Assert.Equal(new[] { "SY", "DFH", "DFK", "YFH" }, lists);

                IList<Bill_gridColumn> shown;
                presenter.GetColumns("YFH", out shown);
                Assert.Contains(shown, c => c.Columncode == "logisticsNo");

                presenter.InsertOrUpdateOrDelete(shown.Where(c => c.Columncode != "logisticsNo").ToList(), "YFH");

                presenter.GetColumns("YFH", out shown);
                Assert.DoesNotContain(shown, c => c.Columncode == "logisticsNo");
                Assert.Contains(shown, c => c.Columncode == "orderCode");
            }
        }

        /// <summary>
        /// The send reports through the program's window thread (ToolServer.InvokeLabel): the test thread runs its messages meanwhile.
        /// </summary>
        private static bool Finished(ManualResetEvent done)
        {
            for (int i = 0; i < 600 && !done.WaitOne(50); i++)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            return done.WaitOne(0);
        }

        [Fact]
        public void PlatformStates_MapToTheToolsOrderStates()
        {
            DownloadOfBRINERENOrderDetailDao dao = new DownloadOfBRINERENOrderDetailDao(new OrderListDao(new EncryptAndDecryptDataDao()));
            // 1 待支付, 2 备货中, 3 已发货, 4 已取消, 5 已完成, 6-8 售后, 101 部分发货
            int[][] map = { new[] { 1, 0 }, new[] { 2, 1 }, new[] { 3, 2 }, new[] { 4, 4 }, new[] { 5, 3 }, new[] { 7, 5 }, new[] { 101, 101 }, new[] { 99, 0 } };
            foreach (int[] m in map)
            {
                Assert.Equal(m[1], dao.OrderStateConvert(m[0], 0));
            }
            Assert.Equal("待发货", OrderStateGetter.GetGetOrderStateByState(dao.OrderStateConvert(2, 0)));
            Assert.Equal("部分发货", OrderStateGetter.GetGetOrderStateByState(dao.OrderStateConvert(101, 0)));
        }
    }
}
