using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.PDDOrderPrint.Tests
{
    public partial class ListJobTests
    {
        /// <summary>
        /// 批量修改 → 物流信息 with 没有运单号时，自动生成运单号: the order that has a waybill number keeps it, the one without gets the start number.
        /// </summary>
        [Fact]
        public void AutoNumberingOfOrdersWithoutANumberKeepsTheNumbersOrdersHave()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                StartWithOrderModules(db);
                List<Bill_order> orders = new List<Bill_order> { new Bill_order { Ordercode = "A1", Logisticsno = "W-OLD" }, new Bill_order { Ordercode = "A2" } };
                using (BatchEditShipInfoView view = new BatchEditShipInfoView(orders))
                {
                    view.ShipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>();
                    view.CurrentShipTemplate = new Sys_shipTemplate { Shipcompanyid = 1, Shipcompanyname = "中通快递" };
                    Field<ComboBox>(view, "cmbAutoType").SelectedIndex = 0;
                    Field<TextBox>(view, "txtLogisticNo").Text = "100000000001";
                    string errors;

                    view.AutoCreateLogisticNo(orders, false, false, out errors);

                    Assert.Equal(new[] { "W-OLD", "100000000001" }, orders.Select(o => o.Logisticsno).ToArray());
                }
            }
            finally
            {
                Close(dir);
            }
        }

        /// <summary>
        /// 下载订单's conditions with 待发货 and 待收货 both ticked (全部 not): the state codes are one list, 1;2;3.
        /// </summary>
        [Fact]
        public void DownloadConditionOfWaitingToSendAndToReceiveListsEachState()
        {
            Shell.Start();
            using (OrderConditionView view = new OrderConditionView())
            {
                Field<CheckBox>(view, "chkAll").Checked = false;
                Field<CheckBox>(view, "chkWaitSendGoods").Checked = true;
                Field<CheckBox>(view, "chkWaitReceiving").Checked = true;

                Assert.Equal("1;2;3", view.GetConditionValue(26).State);
            }
        }

        /// <summary>
        /// 下载订单 on SQL Server (AppConfig's DbType) of an order stored already, whose buyer has since asked for a refund and whose items changed:
        /// the stored order takes the new state and the new items' totals and names.
        /// </summary>
        [Fact]
        public void DownloadOnSqlServerSavesTheNewStateAndItemsOfAStoredOrder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            string config = Path.Combine(AppConfig.CurrentDomainDirectory, AppConfig.ConfigFileName);
            string kept = File.Exists(config) ? File.ReadAllText(config) : null;
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (Renrafen.Tests.MarketSite site = new Renrafen.Tests.MarketSite())
            {
                try
                {
                    File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><AppConfig><Basic><add key=\"DbType\" value=\"SqlServer\" /></Basic></AppConfig></configuration>");
                    string order = "{\"owner_id\":\"9001\",\"order_sn\":\"P1\",\"order_status\":1,\"confirm_time\":\"2026-12-13 12:00:00\",\"receiver_name\":\"张三\",\"receiver_phone\":\"13800000000\","
                        + "\"province\":\"浙江省\",\"city\":\"杭州市\",\"town\":\"西湖区\",\"address\":\"文三路1号\",\"remark\":\"\",\"buyer_memo\":\"\",\"gift_list\":[],\"extra_delivery_list\":[],";
                    string cup = "{\"goods_name\":\"杯子\",\"goods_spec\":\"白色\",\"goods_count\":2,\"goods_price\":10}";
                    site.Put("pdd", "shops", "[{\"owner_id\":\"9001\",\"owner_name\":\"pddshop\",\"code\":\"c9001\",\"access_token\":\"t9001\",\"refresh_token\":\"r9001\"}]");
                    site.Put("pdd", "orders", "[" + order + "\"refund_status\":1,\"item_list\":[" + cup + "]}]");
                    WebRequest.DefaultWebProxy = new WebProxy(Environment.GetEnvironmentVariable("MARKETSERVER_URL"));
                    Session db = OpenToolDb(dir);
                    db.ExecuteNonQuery("delete from bill_order");
                    StartWithOrderModules(db);
                    IDownloadBaseService download = ObjectGetter.GetServiceByName<IDownloadBaseService>("PDD");
                    OrderConditionEntity condition = new OrderConditionEntity { ShopId = 1, CreateOrUpdate = "Create", IsSortProperty = true };
                    download.Download(condition);
                    Assert.Equal(1, download.GetOrderTotalResults(condition).SuceesTotal);

                    site.Put("pdd", "orders", "[" + order + "\"refund_status\":2,\"item_list\":[" + cup.Replace("\"goods_count\":2", "\"goods_count\":3") + ",{\"goods_name\":\"杯盖\",\"goods_spec\":\"红色\",\"goods_count\":1,\"goods_price\":5}]}]");
                    download.Download(condition);
                    System.Threading.Tasks.Task<DownloadMessage> again = System.Threading.Tasks.Task.Run(() => download.GetOrderTotalResults(condition));
                    Assert.True(again.Wait(30000), "the second download did not end");
                    Assert.Equal(1, again.Result.SuceesTotal);

                    Bill_order stored = db.GetEntityListByWhere<Bill_order>("1=1").Single();
                    Assert.Equal(5, stored.State);
                    Assert.Equal(4, stored.Nums);
                    Assert.StartsWith("【多件】", stored.Productname);
                    Assert.Equal(2, db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", stored.Id).Count);
                }
                finally
                {
                    if (kept == null) File.Delete(config); else File.WriteAllText(config, kept);
                    WebRequest.DefaultWebProxy = proxy;
                    Close(dir);
                }
            }
        }
    }
}
