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
using Renrafen.CommonUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.DOUYINOrderPrint.Tests
{
    /// <summary>
    /// The print jobs of the tool's list (打印设置, 打印发货单, 打印快递, 展示信息) and its supplier distribution (分配代发订单) through its presenters as its registers join them, on an order
    /// downloaded from the stand-in whose receiver the platform gives encrypted (cipher "#index#Base64(plain)#1#").
    /// </summary>
    public class DouyinPrintJobTests
    {
        private static string Cipher(string plain, string index)
        {
            return "#" + index + "#" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(plain)) + "#1#";
        }

        private static readonly string Order4001 = "{\"shop_id\":\"9001\",\"order_id\":\"4001\",\"order_status\":2,\"create_time\":1765000000,\"update_time\":1765000100,"
            + "\"pay_time\":1765000050,\"pay_amount\":2990,\"post_amount\":0,\"order_amount\":2990,\"buyer_words\":\"\",\"seller_words\":\"\",\"post_receiver\":\"张*\","
            + "\"post_tel\":\"13*******00\",\"encrypt_post_receiver\":\"" + Cipher("张三", "N1") + "\",\"encrypt_post_tel\":\"" + Cipher("13800000000", "T1") + "\","
            + "\"post_addr\":{\"province\":{\"name\":\"浙江省\",\"id\":\"33\"},\"city\":{\"name\":\"杭州市\",\"id\":\"3301\"},\"town\":{\"name\":\"西湖区\",\"id\":\"330106\"},"
            + "\"street\":{\"name\":\"文三路\",\"id\":\"1\"},\"detail\":\"****\",\"encrypt_detail\":\"" + Cipher("100号", "A1") + "\"},"
            + "\"sku_order_list\":[{\"order_id\":\"4001001\",\"parent_order_id\":\"4001\",\"product_id\":\"77\",\"product_name\":\"保温杯\",\"sku_id\":\"7701\",\"item_num\":1,"
            + "\"origin_amount\":2990,\"pay_amount\":2990,\"order_status\":2,\"code\":\"BWB-1\",\"after_sale_info\":{\"after_sale_status\":0},\"spec\":[{\"name\":\"颜色\",\"value\":\"白\"}]}]}";

        private static Bill_order Download(ToolSite site, MarketSite market)
        {
            market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"抖店一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
            market.Put("douyin", "orders", "[" + Order4001 + "]");
            ObjectGetter.GetService<IDownloadBaseService>().Download(new OrderConditionEntity { ShopId = site.ShopId, IsSearchByCode = true, OrderCodes = "4001", CreateOrUpdate = "Create" });
            return site.Db.GetEntityListByWhere<Bill_order>("1=1").Single();
        }

        /// <summary>
        /// 打印设置 as its dialog saves it: an express template of 圆通速递 and a delivery-note template, each with its printer, and a default sender;
        /// the templates' layouts in the order modules' folder (Tool/ORDERCOMMON/Report).
        /// </summary>
        private static void SavePrintSettings(ToolSite site)
        {
            // the delivery-note module's registers, which the shell runs with the tool's folder: the module's copy that the tool is bound to
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(ToolSite.BoundModule("Jalrero.OrderCommon.DeliveryTmp")).Build(ObjectGetter.Container);
            // the express and delivery-note modules' tables, which their scripts make in the tool's database
            foreach (string script in new[] { "logisticstmp.sql", "deliverytmp.sql" })
            {
                foreach (string sql in File.ReadAllText(Path.Combine(AppConfig.CurrentDomainDirectory, "DB", script)).Split(';'))
                {
                    int start = sql.IndexOf("create table", StringComparison.OrdinalIgnoreCase);
                    if (start >= 0)
                    {
                        site.Db.ExecuteNonQuery(sql.Substring(start));
                    }
                }
            }
            site.Db.Insert(new Sys_shipTemplate { Shipcompanyid = 3, Shipcompanyname = "圆通速递", ShipTemplateName = "抖音圆通", Tmpname = "抖音圆通", Modifytime = DateTime.Now });
            site.Db.Insert(new Sys_invoiceTmp { Tmpname = "抖音发货单", Tmpcode = "抖音发货单", Show = true, Modifytime = DateTime.Now });
            IPrintSetPresenter printSet = ObjectGetter.GetPresenter<IPrintSetPresenter>();
            ObjectGetter.GetPresenter<IManageDeleveryPresenter>().OnUpdateOrInsertDeliveryAddresses(new Bill_deliveryAddress { Contact = "李发货", Mobile = "13900000000", Streetaddress = "仓库1号", Modifytime = DateTime.Now });
            printSet.SaveDefaultDeliver(printSet.GetDelivers().Single().Id);
            printSet.SavePrintSet(new Bill_printSet
            {
                Logisticsprinters = "快递打印机",
                Defaultlogisticsid = site.Db.GetFristEntityByWhere<Sys_shipTemplate>("shipTemplateName={0}", "抖音圆通").Id,
                Invoicetmpprinter = "发货单打印机",
                Defaultinvoicetmpid = site.Db.GetFristEntityByWhere<Sys_invoiceTmp>("tmpname={0}", "抖音发货单").Id,
                Modifytime = DateTime.Now
            });
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            foreach (string[] layout in new[] { new[] { "抖音圆通", "receiverName", "billNo", "senderName" }, new[] { "抖音发货单", "receiverName", "ordernos", "itemName" } })
            {
                File.WriteAllText(Path.Combine(dir, layout[0] + ".grf"), "<Report><DetailGrid>" + string.Concat(layout.Skip(1).Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");
            }
        }

        /// <summary>
        /// The one file that a print job added to the program folder's Print/.
        /// </summary>
        private static string PrintedBy(Action job)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(dir);
            string[] before = Directory.GetFiles(dir);
            job();
            return File.ReadAllText(Directory.GetFiles(dir).Except(before).Single());
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs start, which shows a dialog of type T, and once it is open hands it to user (as a user at the screen would act on it).
        /// </summary>
        private static void UseDialog<T>(Action<T> user, Action start) where T : Form
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T view = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (view != null)
                {
                    timer.Stop();
                    user(view);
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

        [Fact]
        public void PrintDelivery_PrintsTheOrderOnTheSettingsTemplateAndPrinter_AndMarksItPrinted()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                Bill_order order = Download(site, market);
                SavePrintSettings(site);

                string text = PrintedBy(() => ObjectGetter.GetPresenter<IOrdersPrintPresenter>().StartDeliveryView(new List<Bill_order> { order }));

                Assert.Contains("Printer: 发货单打印机", text);
                Assert.Contains("ordernos = 4001", text);
                Assert.Contains("itemName = 保温杯", text);
                Bill_order printed = site.Db.GetEntityByKey<Bill_order>(order.Id);
                Assert.Equal(1, printed.Isdeliveryprinted);
                Assert.Equal("4001", printed.Deliveryprintno);
            }
        }

        [Fact]
        public void PrintExpressSlip_GivesTheOrderTheTemplatesCourierAndAPrintNumber_AndPrintsItWithTheDefaultSender()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                Bill_order order = Download(site, market);
                SavePrintSettings(site);

                Bill_deliveryAddress sender = site.Db.GetEntityListByWhere<Bill_deliveryAddress>("1=1").Single();
                ObjectGetter.GetPresenter<IChooseDiffPeoplePresenter>().UpdateShopDefault(new Sys_ShopDefault { Shopid = site.ShopId, Shopname = "抖店一号", deliveryAddressId = sender.Id, Peopleinfo = "李发货", Modifytime = DateTime.Now });

                // 打印快递 opens the single-printer view; the user picks the printer and presses 立即打印
                string text = PrintedBy(() => UseDialog<View.LogisticsSinglePrintView>(view =>
                {
                    ((ComboBox)Field(Field(view, "shipTmpAndLogisticNoView1"), "cmbPrinter")).Text = "快递打印机";
                    view.GetType().GetMethod("btnPrint_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
                }, () => ObjectGetter.GetPresenter<IOrdersPrintPresenter>().StartLogisticsSingleView(new List<Bill_order> { order })));

                Assert.Contains("Printer: 快递打印机", text);
                Assert.Contains("billNo = 4001", text);
                Assert.Contains("senderName = 李发货", text);
                Bill_order printed = site.Db.GetEntityByKey<Bill_order>(order.Id);
                Assert.Equal("圆通速递", printed.Logisticscompany);
                Assert.Equal(1, printed.Islogisticsprinted);
                Assert.Equal(9, printed.Deliveryprintno.Length);
            }
        }

        [Fact]
        public void ShowPlainReceiver_DecryptsTheOrdersOwnCiphers_AndACipherOfAnotherOrderIsRefused()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                Bill_order order = Download(site, market);
                IEncryptAndDecryptDataPresenter decrypt = ObjectGetter.GetPresenter<IEncryptAndDecryptDataPresenter>();
                string message = string.Empty;

                Assert.True(decrypt.GetOneOrderDecrypt(order, ref message), message);
                Assert.Equal("张三", order.Receivername);
                Assert.Equal("13800000000", order.Receivermobile);
                Assert.Contains("100号", order.Receiverstreetaddress);

                Bill_order other = site.Db.GetEntityByKey<Bill_order>(order.Id);
                other.Ordercode = "4999";
                Assert.False(decrypt.GetOneOrderDecrypt(other, ref message));
            }
        }

        [Fact]
        public void DistributeOrder_ListsTheBoundSuppliers_AndHandsTheOrderToOne_AndAnUnboundSupplierIsRefused()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                Bill_order order = Download(site, market);
                market.Put("douyin", "suppliers", "[{\"shop_id\":\"9001\",\"supplier_shop_id\":7001,\"supplier_shop_name\":\"厂家甲\",\"bind_status\":2},"
                    + "{\"shop_id\":\"9001\",\"supplier_shop_id\":7002,\"supplier_shop_name\":\"厂家乙\",\"bind_status\":1}]");
                IDistributeOrderPresenter distribute = ObjectGetter.GetPresenter<IDistributeOrderPresenter>();

                Assert.Equal(new[] { "7001" }, distribute.GetSupplierList(site.ShopId).Select(b => b.Value).ToArray());

                Dictionary<string, string> errors = new Dictionary<string, string>();
                order.SupplierShopId = 7002;
                distribute.DistributeOrder(new Dictionary<int, List<Bill_order>> { { site.ShopId, new List<Bill_order> { order } } }, ref errors);
                Assert.Equal("供应商未绑定", errors["4001"]);

                errors.Clear();
                order.SupplierShopId = 7001;
                distribute.DistributeOrder(new Dictionary<int, List<Bill_order>> { { site.ShopId, new List<Bill_order> { order } } }, ref errors);
                Assert.Empty(errors);
                Assert.Equal(7001, (int)Newtonsoft.Json.Linq.JArray.Parse(market.Read("douyin", "orders"))[0]["supplier_shop_id"]);
            }
        }

        [Fact]
        public void ChooseSaler_GivesTheOrdersTheirShopsSender_AndSavesIt()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                Bill_order order = Download(site, market);
                ObjectGetter.GetPresenter<IManageDeleveryPresenter>().OnUpdateOrInsertDeliveryAddresses(new Bill_deliveryAddress { Contact = "王发货", Province = "浙江省", City = "杭州市", District = "西湖区", Streetaddress = "仓库2号", Modifytime = DateTime.Now });
                Bill_deliveryAddress sender = site.Db.GetEntityListByWhere<Bill_deliveryAddress>("1=1").Single();
                ObjectGetter.GetPresenter<IChooseDiffPeoplePresenter>().UpdateShopDefault(new Sys_ShopDefault { Shopid = site.ShopId, Shopname = "抖店一号", deliveryAddressId = sender.Id, Peopleinfo = "王发货", Modifytime = DateTime.Now });
                IChooseSalerPresenter chooseSaler = ObjectGetter.GetPresenter<IChooseSalerPresenter>();
                chooseSaler.Start(new View.ChooseSalerView(), new List<int> { site.ShopId });

                chooseSaler.SaveOrder(new List<Bill_order> { order }, true);

                Bill_order saved = site.Db.GetEntityByKey<Bill_order>(order.Id);
                Assert.Equal(sender.Id, saved.Deliveryaddressid);
                Assert.Contains("仓库2号", saved.Deliveryaddress);
            }
        }

        /// <summary>
        /// 发货人管理 (保存) keeps a new sender as no shop's (本地发货人), so 选择不同发货人 lists it and 确定选择 makes it the shop's default sender.
        /// </summary>
        [Fact]
        public void ChooseDiffPeople_OffersTheSenderAddedInTheManager_AndKeepsItAsTheShopsDefault()
        {
            using (ToolSite site = new ToolSite())
            {
                UseDialog<View.ManageDeleveryView>(view =>
                {
                    ((Dictionary<string, TextBox>)Field(view, "_fields"))["发货人"].Text = "赵发货";
                    view.GetType().GetMethod("btnSave_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
                    view.Close();
                }, () => ObjectGetter.GetPresenter<IManageDeleveryPresenter>().Start());
                Bill_deliveryAddress sender = site.Db.GetEntityListByWhere<Bill_deliveryAddress>("1=1").Single();
                Bill_deliveryAddress chosen;

                UseDialog<View.ChooseDiffPeopleView>(view => view.GetType().GetMethod("btnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty }),
                    () => ObjectGetter.GetPresenter<IChooseDiffPeoplePresenter>().Start(out chosen, new List<int> { site.ShopId }));

                Assert.Equal(sender.Id, site.Db.GetFristEntityByWhere<Sys_ShopDefault>("shopId={0}", site.ShopId).deliveryAddressId);
            }
        }

        /// <summary>
        /// 批量修改 → 打印信息 (BatchEditPrintInfoPresenter.Start, the dialog shown): 确定 with a waybill number typed for the order gives it
        /// the chosen template's courier, the number and the printer, saves it, and keeps the template and printer as the print settings.
        /// </summary>
        [Fact]
        public void BatchEditPrintInfo_GivesTheOrdersTheChosenTemplatesCourierAndTheTypedWaybill()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                Bill_order order = Download(site, market);
                SavePrintSettings(site);
                IList<Bill_order> handedBack = null;
                DialogResult result = DialogResult.None;

                UseDialog<View.BatchEditPrintInfoView>(view =>
                {
                    ((ComboBox)Field(Field(view, "shipTmpAndLogisticNoView1"), "cmbPrinter")).Text = "快递打印机";
                    ((DataGridView)Field(view, "dgvPrintInfo")).Rows[0].Cells["logisticsNo"].Value = "YT900";
                    view.GetType().GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
                }, () => result = ObjectGetter.GetPresenter<IBatchEditPrintInfoPresenter>().Start(new List<int> { order.Id }, out handedBack));

                Assert.Equal(DialogResult.OK, result);
                Bill_order saved = site.Db.GetEntityByKey<Bill_order>(order.Id);
                Assert.Equal("圆通速递", saved.Logisticscompany);
                Assert.Equal("YT900", saved.Logisticsno);
                Assert.Equal("快递打印机", saved.Logisticsprinter);
                Assert.Equal("快递打印机", site.Db.GetEntityListByWhere<Bill_printSet>("1=1").Single().Logisticsprinters);
            }
        }

        /// <summary>
        /// 批量修改 → 打印信息 shows 选择发货人 whole and within reach of a click: the window holds the sender chooser at the width it gives
        /// itself as it scales to the font.
        /// </summary>
        [Fact]
        public void BatchEditPrintInfo_ShowsChooseSenderWhole()
        {
            using (ToolSite site = new ToolSite())
            using (MarketSite market = new MarketSite())
            {
                Bill_order order = Download(site, market);
                SavePrintSettings(site);
                IList<Bill_order> handedBack;
                string fault = "not opened";
                UseDialog<View.BatchEditPrintInfoView>(view =>
                {
                    fault = ControlReach.Fault(view, "btnChooseDiffPeople");
                    view.Close();
                }, () => ObjectGetter.GetPresenter<IBatchEditPrintInfoPresenter>().Start(new List<int> { order.Id }, out handedBack));
                Assert.Null(fault);
            }
        }
    }
}
