using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.DOUYINOrderPrint.Tests
{
    /// <summary>
    /// The list's items that OrderListPresenter opens through the presenters it resolves (批量修改 → 发货人信息, 打印发货单 → 打印提货单, 排序,
    /// right-click 拆单/合并发货), as the tool's registers join them, on two orders downloaded from the stand-in; each dialog is used as a user would.
    /// </summary>
    public class DouyinMenuItemTests
    {
        private static string Order(string id, int payAmount)
        {
            return "{\"shop_id\":\"9001\",\"order_id\":\"" + id + "\",\"order_status\":2,\"create_time\":1765000000,\"update_time\":1765000100,\"pay_time\":1765000050,\"pay_amount\":"
                + payAmount + ",\"post_amount\":0,\"order_amount\":" + payAmount + ",\"buyer_words\":\"\",\"seller_words\":\"\",\"post_receiver\":\"张三\",\"post_tel\":\"13800000000\","
                + "\"post_addr\":{\"province\":{\"name\":\"浙江省\",\"id\":\"33\"},\"city\":{\"name\":\"杭州市\",\"id\":\"3301\"},\"town\":{\"name\":\"西湖区\",\"id\":\"330106\"},\"street\":{\"name\":\"文三路\",\"id\":\"1\"},\"detail\":\"100号\"},"
                + "\"sku_order_list\":[{\"order_id\":\"" + id + "001\",\"parent_order_id\":\"" + id + "\",\"product_id\":\"77\",\"product_name\":\"保温杯\",\"sku_id\":\"7701\",\"item_num\":1,\"origin_amount\":"
                + payAmount + ",\"pay_amount\":" + payAmount + ",\"order_status\":2,\"code\":\"BWB-1\",\"after_sale_info\":{\"after_sale_status\":0},\"spec\":[{\"name\":\"颜色\",\"value\":\"白\"}]}]}";
        }

        private static IList<Bill_order> DownloadTwo(ToolSite site, MarketSite market)
        {
            market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"抖店一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
            market.Put("douyin", "orders", "[" + Order("4001", 2990) + "," + Order("4002", 5990) + "]");
            ObjectGetter.GetService<IDownloadBaseService>().Download(new OrderConditionEntity { ShopId = site.ShopId, IsSearchByCode = true, OrderCodes = "4001;4002", CreateOrUpdate = "Create" });
            return site.Db.GetEntityListByWhere<Bill_order>("1=1 order by ordercode");
        }

        /// <summary>
        /// Runs start, which shows a dialog of type T, and hands the open dialog to user on each tick until user answers true.
        /// </summary>
        private static void UseDialog<T>(Func<T, bool> user, Action start) where T : Form
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T view = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (view != null && user(view))
                {
                    timer.Stop();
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

        [Fact]
        public void SalerInfo_GivesTheChosenOrdersTheShopsSender()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                IList<int> ids = DownloadTwo(site, market).Select(o => o.Id).ToList();
                ObjectGetter.GetPresenter<IManageDeleveryPresenter>().OnUpdateOrInsertDeliveryAddresses(new Bill_deliveryAddress { Contact = "王发货", Province = "浙江省", City = "杭州市", District = "西湖区", Streetaddress = "仓库2号", Modifytime = DateTime.Now });
                Bill_deliveryAddress sender = site.Db.GetEntityListByWhere<Bill_deliveryAddress>("1=1").Single();
                ObjectGetter.GetPresenter<IChooseDiffPeoplePresenter>().UpdateShopDefault(new Sys_ShopDefault { Shopid = site.ShopId, Shopname = "抖店一号", deliveryAddressId = sender.Id, Peopleinfo = "王发货", Modifytime = DateTime.Now });
                IList<Bill_order> edited;

                UseDialog<View.BatchEditSalerInfoView>(view =>
                {
                    view.GetType().GetMethod("btnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
                    return true;
                }, () => Assert.Equal(DialogResult.OK, ObjectGetter.GetPresenter<IBatchEditSalerInfoPresenter>().Start(ids, out edited)));

                Assert.All(site.Db.GetEntityListByWhere<Bill_order>("1=1"), order => Assert.Equal(sender.Id, order.Deliveryaddressid));
            }
        }

        [Fact]
        public void BillOfLoading_ListsTheChosenOrdersGoodsSummed_AndPrintWritesThemAndMarksTheOrders()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                IList<Bill_order> orders = DownloadTwo(site, market);
                string report = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
                Directory.CreateDirectory(report);
                File.WriteAllText(Path.Combine(report, "提货单.grf"), "<Report><DetailGrid><Field Name=\"itemName\" DBFieldName=\"itemName\"/><Field Name=\"nums\" DBFieldName=\"nums\"/></DetailGrid></Report>");
                string print = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
                Directory.CreateDirectory(print);
                string[] before = Directory.GetFiles(print);
                IList<Bill_orderProduct> listed = null;

                UseDialog<View.BillOfLoadingView>(view =>
                {
                    // 打印 on a printer of the list
                    listed = (IList<Bill_orderProduct>)Field(view, "_productList");
                    view.Presenter.Print(listed, "PrintToFile");
                    view.Close();
                    return true;
                }, () => ObjectGetter.GetPresenter<IBillOfLoadingPresenter>().Start(orders));

                Assert.Equal(2, listed.Single().Nums);
                string text = File.ReadAllText(Directory.GetFiles(print).Except(before).Single());
                Assert.Contains("itemName = 保温杯", text);
                Assert.Contains("nums = 2", text);
                Assert.All(site.Db.GetEntityListByWhere<Bill_order>("1=1"), order => Assert.Equal(1, order.IsBillOfLoadingPrinted));
            }
        }

        [Fact]
        public void Sort_ChosenColumnAndDirection_OrderTheList()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                DownloadTwo(site, market);
                UseDialog<View.BilllOrderSortSettingView>(view =>
                {
                    // 实付金额 moved to the sort columns, 降序, 保存
                    ListBox columns = (ListBox)Field(view, "lstColumns");
                    object payment = columns.Items.Cast<KeyValuePair<string, string>>().Single(c => c.Key == "payment");
                    columns.Items.Remove(payment);
                    ((ListBox)Field(view, "lstSort")).Items.Add(payment);
                    ((RadioButton)Field(view, "rdDesc")).Checked = true;
                    view.GetType().GetMethod("btnSave_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
                    return true;
                }, () => ObjectGetter.GetPresenter<IBillOrderSortSettingPresenter>().Start());

                IList<Bill_order> listed = ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(new OrderListSearchConditionEntity
                {
                    shopId = site.ShopId, orderState = 0, printState = 0, shipCompanyId = -1, combinationSort = "0", pageNum = 1
                }).billOrderList;
                Assert.Equal(new[] { "4002", "4001" }, listed.Select(o => o.Ordercode));
            }
        }

        [Fact]
        public void SplitShip_ShipsTheProductsGivenAWaybill_AsAPackageOfTheirOrder()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                Bill_order order = DownloadTwo(site, market).First();
                // the express module's tables, whose templates give the dialog its couriers
                Jalrero.OrderCommon.Common.ModuleTables.Apply(site.Db, typeof(Dao.ShipTemplateDao).BaseType.Assembly, "logisticstmp.sql");
                IList<Bill_orderProduct> products = ObjectGetter.GetService<IOrderListService>().GetOrderProduct(order.Ordercode);
                foreach (Bill_orderProduct product in products)
                {
                    product.Shopid = order.Shopid;
                    product.Ordercode = order.Ordercode;
                }
                string result = null;
                bool sent = false;
                int ticks = 0;

                UseDialog<View.BatchSendSubItemView>(view =>
                {
                    // the waybill typed in the product's row, 发货; the window is closed once the row shows its result
                    DataGridView rows = (DataGridView)Field(view, "dgvOrders");
                    if (!sent)
                    {
                        sent = true;
                        rows.Rows[0].Cells[4].Value = "SF1001";
                        view.GetType().GetMethod("Send", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);
                        return false;
                    }
                    // the service then marks the order shipped under its own wait window (更新主订单状态, on its thread)
                    if (++ticks < 300 && (view.IsSendItem || Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "ProgressForm") || site.Db.GetEntityByKey<Bill_order>(order.Id).State != 2))
                    {
                        return false;
                    }
                    result = Convert.ToString(rows.Rows[0].Cells[5].Value);
                    view.Close();
                    return true;
                }, () => ObjectGetter.GetPresenter<IBatchProductSendItemPresenter>().Start(0, products));

                Assert.Equal("发货成功", result);
                Assert.Equal(2, site.Db.GetEntityByKey<Bill_order>(order.Id).State);
                JObject shipped = JArray.Parse(market.Read("douyin", "orders")).OfType<JObject>().Single(o => (string)o["order_id"] == "4001");
                Assert.Equal(3, (int)shipped["order_status"]);
                Assert.Equal("SF1001", (string)shipped["logistics_info"][0]["tracking_no"]);
            }
        }
    }
}
