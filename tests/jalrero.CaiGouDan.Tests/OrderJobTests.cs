using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.CaiGouDan.Common;
using jalrero.CaiGouDan.DbEntity;
using DevExpress.XtraEditors;
using NPOI.HSSF.UserModel;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.CaiGouDan.Tests
{
    /// <summary>
    /// The list's order jobs (OrderListView.Orders.cs) clicked in the started list (StartOrderPrintPresenter -> OrderListPresenter ->
    /// OrderListView) on purchase orders of a Tmall supplier shop in the tool's database, with the marketplace stand-in in-process.
    /// </summary>
    public class OrderJobTests
    {
        private const string Nick = "tm-orders";

        /// <summary>
        /// DownloadJobTests' helpers of the shell and the shop (private there).
        /// </summary>
        private static object Helper(string name, params object[] args)
        {
            return typeof(DownloadJobTests).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        private sealed class Site : IDisposable
        {
            public readonly MarketSite Market = new MarketSite();
            public readonly Session Db;
            public readonly int ShopId;
            public readonly Control List;
            public readonly DataGridView Orders;
            private readonly string _dir;

            /// <summary>
            /// The shop's purchase orders (code, stored state, days since trade), also in the stand-in; the list started on 所有采购单.
            /// </summary>
            public Site(params object[] orders)
            {
                Market.Put("taobao", "shops", "[{\"user_id\":7470,\"nick\":\"" + Nick + "\",\"type\":\"B\",\"user_type\":\"2\",\"session\":\"TOKEN-7470\"}]");
                Market.Put("taobao", "purchaseorders", "[" + string.Join(",", Enumerable.Range(0, orders.Length / 3).Select(i => "{\"fenxiao_id\":\"" + orders[i * 3]
                    + "\",\"supplier_username\":\"" + Nick + "\",\"status\":\"" + ((int)orders[i * 3 + 1] == 3 ? "TRADE_FINISHED" : "WAIT_SELLER_SEND_GOODS") + "\"}")) + "]");
                _dir = (string)Helper("StartShellWithTool");
                // the order modules' database, as the tool's start (ToolPresenter) opens it (批量评价's SMS reads the module's templates there)
                Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
                ShopId = (int)Helper("AddShop", Nick, "TOKEN-7470", 11);
                Db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                for (int i = 0; i < orders.Length; i += 3)
                {
                    Bill_order order = Db.Insert(new Bill_order
                    {
                        Shopid = ShopId, Ordercode = (string)orders[i], FenxiaoId = long.Parse((string)orders[i]), State = (int)orders[i + 1], Isdelete = 0,
                        Tradetime = DateTime.Now.AddDays(-(int)orders[i + 2]), Receivername = "收" + orders[i], Productname = "采购杯", Orderremark = ""
                    });
                    Db.Insert(new Bill_orderProduct { Bill_order_id = order.Id, Ordercode = order.Ordercode, Productname = "采购杯" + orders[i], Productonlinekey = "88" + orders[i], Nums = 1, Price = 9m });
                }
                ObjectGetter.GetPresenter<IPresenter.IStartOrderPrintPresenter>().Start();
                List = CommonData.ToolView.GetCurrentDisplayView().Controls.Find("OrderListView", true).Single();
                Orders = (DataGridView)List.Controls.Find("gridOrders", true).Single();
                Show("-1");
            }

            public Bill_order Order(string code)
            {
                return Db.GetFristEntityByWhere<Bill_order>("ordercode={0}", code);
            }

            /// <summary>
            /// The list of the given state (所有采购单 -1) searched again, the given orders chosen.
            /// </summary>
            public void Show(string state, params string[] codes)
            {
                ((ComboBox)List.Controls.Find("cmbOrderState", true).Single()).SelectedValue = state;
                ((Button)List.Controls.Find("btnSearch", true).Single()).PerformClick();
                Orders.ClearSelection();
                foreach (DataGridViewRow row in Orders.Rows.Cast<DataGridViewRow>().Where(r => codes.Contains(r.Cells["ordercode"].Value)))
                {
                    row.Selected = true;
                }
            }

            public IList<string> Codes()
            {
                return Orders.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["ordercode"].Value)).OrderBy(c => c).ToList();
            }

            /// <summary>
            /// Clicks the list's menu item of this name, answering its dialogs with the user until it is done; every dialog still open is closed.
            /// </summary>
            public void Click(string item, Func<Form, bool> user)
            {
                Func<ToolStripItemCollection, IEnumerable<ToolStripItem>> all = null;
                all = items => items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? all(((ToolStripDropDownItem)i).DropDownItems) : new ToolStripItem[0]));
                ToolStripItem found = List.Controls.OfType<ToolStrip>().SelectMany(s => all(s.Items)).Concat(all(Orders.ContextMenuStrip.Items)).First(i => i.Name == item);
                Run(found is ToolStripSplitButton ? (Action)((ToolStripSplitButton)found).PerformButtonClick : found.PerformClick, user);
            }

            /// <summary>
            /// Starts the job, answering its message boxes OK and handing the dialog on top to the user (true: done, close it).
            /// </summary>
            public void Run(Action start, Func<Form, bool> user)
            {
                // two timers: one's tick waits while the user's dialog runs a message box, which the other answers
                Timer boxes = new Timer { Interval = 100 };
                Timer timer = new Timer { Interval = 100 };
                boxes.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        box.DialogResult = DialogResult.OK;
                    }
                };
                timer.Tick += delegate
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.GetType().Name != "ProgressForm" && f.GetType().Name != "MessageBoxForm");
                    if (top != null && user(top))
                    {
                        top.Close();
                    }
                };
                boxes.Start();
                timer.Start();
                try
                {
                    start();
                }
                finally
                {
                    timer.Stop();
                    timer.Dispose();
                    boxes.Stop();
                    boxes.Dispose();
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        form.Close();
                    }
                }
            }

            public void Dispose()
            {
                List.FindForm()?.Close();
                Market.Dispose();
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                Directory.Delete(_dir, true);
            }
        }

        private static void Ok(Form form)
        {
            form.Controls.Find("btnOk", true).Single().Select();
            ((DevExpress.XtraEditors.SimpleButton)form.Controls.Find("btnOk", true).Single()).PerformClick();
        }

        [Fact]
        public void AbandonedOrdersAreKeptAndRecovered()
        {
            using (Site site = new Site("5101", 1, 0, "5102", 1, 0))
            {
                site.Show("-1", "5101");
                site.Click("tsAbandonOrder", f => false);
                Assert.Equal(1, site.Order("5101").Isdelete);
                Assert.Equal(0, site.Order("5102").Isdelete);
                site.Show("0");
                Assert.Equal(new[] { "5102" }, site.Codes());

                site.Show("-1", "5101");
                site.Click("tsRecoveryOrder", f => false);
                Assert.Equal(0, site.Order("5101").Isdelete);
            }
        }

        [Fact]
        public void DeleteOrderRemovesTheChosenOrdersWithTheirProducts()
        {
            using (Site site = new Site("5201", 1, 0, "5202", 1, 0))
            {
                site.Show("-1", "5201");
                site.Click("toolStripSplitBtDelete", f => { Ok(f); return false; });
                Assert.Null(site.Order("5201"));
                Assert.Equal(1, site.Db.ExecuteScalarToInt("select count(*) from bill_orderProduct"));
                Assert.Equal(new[] { "5202" }, site.Codes());
            }
        }

        [Fact]
        public void DeleteHistoryOrdersRemovesThoseBeforeTheDeadline()
        {
            using (Site site = new Site("5301", 1, 120, "5302", 1, 10))
            {
                bool started = false;
                site.Click("ToolStripMenuItemOrderDelete", f =>
                {
                    View.BatchDeleteOrderListView view = (View.BatchDeleteOrderListView)f;
                    if (!started)
                    {
                        // the deadline it offers: three months ago
                        started = true;
                        ((DevExpress.XtraEditors.SimpleButton)view.Controls.OfType<DevExpress.XtraEditors.SimpleButton>().First(b => b.Text == "删除")).PerformClick();
                        return false;
                    }
                    return !view.Flag;
                });
                Assert.Null(site.Order("5301"));
                Assert.NotNull(site.Order("5302"));
            }
        }

        [Fact]
        public void PrintStatesAreSet()
        {
            using (Site site = new Site("5401", 1, 0))
            {
                site.Show("-1", "5401");
                site.Click("tsbSetLogisticsPrinted", f => false);
                site.Show("-1", "5401");
                site.Click("tsbSetDeliveryPrinted", f => false);
                Assert.Equal(1, site.Order("5401").Islogisticsprinted);
                Assert.Equal(1, site.Order("5401").Isdeliveryprinted);
                site.Show("-1", "5401");
                site.Click("tsbSetLogisticsNotPrinted", f => false);
                Assert.Equal(0, site.Order("5401").Islogisticsprinted);
            }
        }

        [Fact]
        public void PrintInfoGivesPrinterTemplateItsCourierAndFollowingWaybillNumbers()
        {
            using (Site site = new Site("5501", 1, 0, "5502", 1, 0))
            {
                // printed before on another courier: 打印信息 moves them to the template's
                site.Db.ExecuteNonQuery("update bill_order set logisticsCompany='顺丰速运', logisticsCompanyId=10");
                // a template of the order modules' database, where 快递单模板管理 keeps them and 打印快递单 lists them
                Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
                Session modules = new Session(DbTypeEnum.Sqlite, Jalrero.OrderCommon.Common.CommonData.CommonConnString);
                modules.ExecuteNonQuery("insert into sys_shipTemplate (shipCompanyId, shipCompanyName, shipTemplateName, isBase, isSystemTemplate, show) values (12, '圆通速递', '圆通采购', 0, 0, 1)");
                try
                {
                    site.Show("-1", "5501", "5502");
                    site.Click("tsPrintInfo", f =>
                    {
                        View.BatchEditPrintInfoView view = (View.BatchEditPrintInfoView)f;
                        view.cmbShipTemplate.SelectedItem = view.cmbShipTemplate.Items.Cast<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate>().Single(t => t.ShipTemplateName == "圆通采购");
                        view.cmbPrinter.Text = "打印机A";
                        view.txtLogisticsNo.Text = "YT0099";
                        Ok(view);
                        return false;
                    });
                }
                finally
                {
                    modules.ExecuteNonQuery("delete from sys_shipTemplate where shipTemplateName='圆通采购'");
                }
                IList<Bill_order> orders = new[] { site.Order("5501"), site.Order("5502") }.OrderBy(o => o.Logisticsno).ToList();
                Assert.Equal(new[] { "YT0099", "YT0100" }, orders.Select(o => o.Logisticsno));
                Assert.All(orders, o => Assert.Equal("圆通采购|打印机A|圆通速递|12", o.Logisticsprinttmpname + "|" + o.Logisticsprinter + "|" + o.Logisticscompany + "|" + o.Logisticscompanyid));
            }
        }

        [Fact]
        public void SenderInfoGivesTheChosenSender()
        {
            using (Site site = new Site("5601", 1, 0))
            {
                Bill_deliveryAddress sender = site.Db.Insert(new Bill_deliveryAddress { Contact = "王发货", Province = "浙江省", City = "杭州市", Streetaddress = "文一路2号", Modifytime = DateTime.Now });
                site.Show("-1", "5601");
                site.Click("tsSellerInfo", f => { ((View.BatchEditSalerInfoView)f).cmbSaler.SelectedIndex = 0; Ok(f); return false; });
                Assert.Equal(sender.Id, site.Order("5601").Deliveryaddressid);
                Assert.Equal("浙江省杭州市文一路2号", site.Order("5601").Deliveryaddress);
            }
        }

        [Fact]
        public void SellerNoteIsSavedAndSentToTheShop()
        {
            using (Site site = new Site("5701", 1, 0))
            {
                site.Show("-1", "5701");
                site.Click("tsSellerRemark", f =>
                {
                    View.BatchEditSellerNoteView view = (View.BatchEditSellerNoteView)f;
                    view.txtRemark.Text = "先发顺丰";
                    view.cmbFlag.SelectedIndex = 1;
                    Ok(view);
                    return false;
                });
                Assert.Equal("先发顺丰", site.Order("5701").Orderremark);
                Assert.Equal(1, site.Order("5701").Orderremarkflag);
                Assert.Contains("\"supplier_memo\": \"先发顺丰\"", site.Market.Read("taobao", "purchaseorders"));
            }
        }

        [Fact]
        public void TradeRateRatesTheFinishedOrdersOnly()
        {
            using (Site site = new Site("5801", 3, 0, "5802", 1, 0))
            {
                string result = null;
                site.Show("-1", "5801", "5802");
                site.Click("tsbBatchEovalute", f =>
                {
                    View.BatchTradeRateView view = (View.BatchTradeRateView)f;
                    if (result == null)
                    {
                        Assert.Equal(1, view.dgvOrders.Rows.Count);
                        view.txtContent.Text = "合作愉快";
                        Ok(view);
                        result = Convert.ToString(view.dgvOrders.Rows[0].Cells["appraiseState"].Value);
                    }
                    return true;
                });
                Assert.Equal("评价成功", result);
                Assert.Equal((int)AppraiseStateEnum.RATE_SELLER, site.Order("5801").Appraisestate);
                Assert.Contains("合作愉快", site.Market.Read("taobao", "purchaseorders"));
            }
        }

        /// <summary>
        /// 批量评价 → 选择模板 → 新增 a rating text, 确定 takes it into the dialog, 评价 rates with it at the stand-in; the text is kept.
        /// </summary>
        [Fact]
        public void TradeRateRatesWithATemplateAddedAndChosen()
        {
            using (Site site = new Site("5811", 3, 0))
            {
                int step = 0;
                site.Show("-1", "5811");
                site.Click("tsbBatchEovalute", f =>
                {
                    if (step == 0 && f is View.BatchTradeRateView)
                    {
                        step = 1;
                        SimpleButton template = (SimpleButton)f.Controls.Find("btnTemplate", true).Single();
                        f.BeginInvoke((Action)template.PerformClick);
                    }
                    else if (step == 1 && f is View.SelectTradeRateTemplateView)
                    {
                        step = 2;
                        f.BeginInvoke((Action)((SimpleButton)f.Controls.Find("btnNew", true).Single()).PerformClick);
                    }
                    else if (step == 2 && f is View.EditTradeRateTemplateView)
                    {
                        step = 3;
                        ((View.EditTradeRateTemplateView)f).cmbLevel.SelectedIndex = 1;
                        ((View.EditTradeRateTemplateView)f).rtbContent.Text = "模板的评价";
                        ((SimpleButton)f.Controls.Find("btnEdit", true).Single()).PerformClick();
                    }
                    else if (step == 3 && f is View.SelectTradeRateTemplateView)
                    {
                        step = 4;
                        ((SimpleButton)f.Controls.Find("btnConfirm", true).Single()).PerformClick();
                    }
                    else if (step == 4 && f is View.BatchTradeRateView)
                    {
                        step = 5;
                        Assert.Equal("中评", ((View.BatchTradeRateView)f).cmbResult.Text);
                        Ok(f);
                        return true;
                    }
                    return false;
                });
                Assert.Equal(5, step);
                Assert.Equal("模板的评价", site.Db.GetAllEntity<Bill_appraiseTemplate>().Single().Appraisecontent);
                Assert.Contains("\"result\": \"neutral\"", site.Market.Read("taobao", "purchaseorders"));
                Assert.Contains("模板的评价", site.Market.Read("taobao", "purchaseorders"));
            }
        }

        /// <summary>
        /// With the SMS module's 好评提醒 (template type 3) switched on and an SMS account, a rated purchase order's receiver gets it through the
        /// SMS gateway stand-in.
        /// </summary>
        [Fact]
        public void TradeRateTextsTheRatedOrdersReceiver()
        {
            using (Site site = new Site("5821", 3, 0))
            {
                site.Market.Put("sms", "users", "[{\"account\":\"sms-5821\",\"leftCount\":50}]");
                ObjectGetter.GetDao<Jalrero.OrderCommon.SmsTmp.IDao.ISMSTemplateManageDao>().InsertOrUpdateSmsTemplate(new Jalrero.OrderCommon.SmsTmp.DbEntity.Sys_SmsDefualtTemplate
                {
                    TemplateType = 3, ShopId = site.ShopId.ToString(), IsWork = "True", TemplateSkuName = "好评提醒", ModifyTime = DateTime.Now,
                    TemplateMessage = "【店】[收货人姓名]您好，采购单[订单编号]已评价"
                });
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("APPConfig", "SMSC", "SMSCUSER", "sms-5821");
                Bill_order order = site.Order("5821");
                order.Receivermobile = "13900005821";
                site.Db.UpdateByKey(order);
                site.Show("-1", "5821");
                try
                {
                    site.Click("tsbBatchEovalute", f =>
                    {
                        ((View.BatchTradeRateView)f).txtContent.Text = "合作愉快";
                        Ok(f);
                        return true;
                    });
                }
                finally
                {
                    // (the module's database outlives the test)
                    ObjectGetter.GetDao<Jalrero.OrderCommon.SmsTmp.IDao.ISMSTemplateManageDao>().InsertOrUpdateSmsTemplate(new Jalrero.OrderCommon.SmsTmp.DbEntity.Sys_SmsDefualtTemplate { TemplateType = 3, IsWork = "False" });
                }
                JObject sent = (JObject)Assert.Single(JArray.Parse(site.Market.Read("sms", "messages")));
                Assert.Equal("13900005821", (string)sent["mobile"]);
                Assert.Equal("【店】收5821您好，采购单5821已评价", (string)sent["content"]);
            }
        }

        [Fact]
        public void ExportWritesTheChosenOrdersToAnExcelFile()
        {
            using (Site site = new Site("5901", 1, 0, "5902", 1, 0))
            {
                string file = Path.Combine(Path.GetTempPath(), "caigoudan-export-" + Guid.NewGuid().ToString("N") + ".xls");
                site.Show("-1", "5902");
                site.Click("tsbExport", f =>
                {
                    View.ExportOrderView view = (View.ExportOrderView)f;
                    view.txtFile.Text = file;
                    ((DevExpress.XtraEditors.SimpleButton)view.Controls.Find("btnExport", true).Single()).PerformClick();
                    return false;
                });
                using (FileStream stream = File.OpenRead(file))
                {
                    NPOI.SS.UserModel.ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                    Assert.Equal("采购单编号", sheet.GetRow(0).GetCell(0).StringCellValue);
                    Assert.Equal(1, sheet.LastRowNum);
                    Assert.Equal("5902", sheet.GetRow(1).GetCell(0).StringCellValue);
                    Assert.Contains("采购杯5902", Enumerable.Range(0, sheet.GetRow(1).LastCellNum).Select(c => sheet.GetRow(1).GetCell(c).StringCellValue));
                }
                File.Delete(file);
            }
        }

        [Fact]
        public void ExportWritesTheFieldsChosenInItsFieldDialog()
        {
            using (Site site = new Site("5911", 1, 0))
            {
                string file = Path.Combine(Path.GetTempPath(), "caigoudan-fields-" + Guid.NewGuid().ToString("N") + ".xls");
                int step = 0;
                site.Show("-1", "5911");
                site.Click("tsbExport", f =>
                {
                    View.ExportColumnSetView fields = f as View.ExportColumnSetView;
                    if (fields != null)
                    {
                        // only 商品名称 and 数量, 数量 moved up before it
                        for (int i = 0; i < fields.clbColumns.Items.Count; i++)
                        {
                            fields.clbColumns.SetItemChecked(i, new[] { "商品名称", "数量" }.Contains(((Bean)fields.clbColumns.Items[i]).Name));
                        }
                        fields.clbColumns.SelectedIndex = fields.clbColumns.Items.Cast<Bean>().ToList().FindIndex(c => c.Name == "数量");
                        ((DevExpress.XtraEditors.SimpleButton)fields.Controls.Find("btnUp", true).Single()).PerformClick();
                        Ok(fields);
                        return false;
                    }
                    View.ExportOrderView view = (View.ExportOrderView)f;
                    if (step == 0)
                    {
                        // the field dialog runs while this tick is over; the export follows when it is closed
                        step = 1;
                        view.BeginInvoke((Action)delegate { ((DevExpress.XtraEditors.SimpleButton)view.Controls.Find("btnSetColumns", true).Single()).PerformClick(); step = 2; });
                    }
                    else if (step == 2)
                    {
                        view.txtFile.Text = file;
                        ((DevExpress.XtraEditors.SimpleButton)view.Controls.Find("btnExport", true).Single()).PerformClick();
                    }
                    return false;
                });
                using (FileStream stream = File.OpenRead(file))
                {
                    NPOI.SS.UserModel.IRow header = new HSSFWorkbook(stream).GetSheetAt(0).GetRow(0);
                    Assert.Equal(new[] { "数量", "商品名称" }, header.Cells.Select(c => c.StringCellValue));
                }
                File.Delete(file);
            }
        }

        [Fact]
        public void TheDetailPaneSavesTheReceiverAndSendsAChangedRemark()
        {
            using (Site site = new Site("6001", 1, 0, "6002", 1, 0))
            {
                // chosen after an order with a courier (圆通速递), the order without one keeps none when saved
                site.Db.ExecuteNonQuery("update bill_order set logisticscompanyid=3 where ordercode='6002'");
                site.Show("-1", "6002");
                site.Orders.ClearSelection();
                site.Orders.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["ordercode"].Value) == "6001").Selected = true;
                Control text = site.List.Controls.Find("txtReceiver", true).Single();
                Assert.Equal("收6001", text.Text);
                text.Text = "李收货";
                site.List.Controls.Find("txtSellerRemark", true).Single().Text = "加急";
                site.Run(((Button)site.List.Controls.Find("btnSave", true).Single()).PerformClick, f => false);
                Assert.Equal("李收货|加急|0", site.Order("6001").Receivername + "|" + site.Order("6001").Orderremark + "|" + site.Order("6001").Logisticscompanyid);
                Assert.Contains("\"supplier_memo\": \"加急\"", site.Market.Read("taobao", "purchaseorders"));
            }
        }

        /// <summary>
        /// The 合并 box's 仅显示可合并订单 lists only the waiting orders of one receiver and address (the presenter's merge list).
        /// </summary>
        [Fact]
        public void TheMergeBoxListsTheMergeableOrders()
        {
            using (Site site = new Site("6401", 1, 0, "6402", 1, 0, "6403", 1, 0))
            {
                site.Db.ExecuteNonQuery("update bill_order set receivername='同收货人', receiverstreetaddress='文三路1号' where ordercode in ('6401','6402')");
                ((ComboBox)site.List.Controls.Find("cmbUnite", true).Single()).SelectedValue = "1";
                Assert.Equal(new[] { "6401", "6402" }, site.Codes());
            }
        }

        /// <summary>
        /// 高级查询 by a 基本信息 condition (订单编号) lists the order it names.
        /// </summary>
        [Fact]
        public void HighSearchFindsTheOrderOfTheBaseInfo()
        {
            using (Site site = new Site("6501", 1, 0, "6502", 1, 0))
            {
                bool asked = false;
                site.Run(((Button)site.List.Controls.Find("btnHighSearch", true).Single()).PerformClick, f =>
                {
                    if (asked)
                    {
                        return true;
                    }
                    asked = true;
                    ((ComboBox)f.Controls.Find("cmbInfoName", true).Single()).SelectedValue = "orderCode";
                    f.Controls.Find("txbInfoValue", true).Single().Text = "6502";
                    ((DevExpress.XtraEditors.SimpleButton)f.Controls.Find("btnOK", true).Single()).PerformClick();
                    return false;
                });
                Assert.Equal(new[] { "6502" }, site.Codes());
            }
        }

        /// <summary>
        /// A short name typed in the products' list is kept once for the product (the print reads one a product) and given to its order products.
        /// </summary>
        [Fact]
        public void AProductShortNameTypedInTheListIsKeptOnce()
        {
            using (Site site = new Site("6101", 1, 0))
            {
                site.Show("-1", "6101");
                DataGridView products = (DataGridView)site.List.Controls.Find("gridProducts", true).Single();
                foreach (string name in new[] { "杯A", "杯B" })
                {
                    products.Rows[0].Cells["shorttitle"].Value = name;
                    typeof(View.OrderListView).GetMethod("gridProducts_CellEndEdit", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(site.List, new object[] { products, new DataGridViewCellEventArgs(products.Columns["shorttitle"].Index, 0) });
                }
                Assert.Equal(new[] { "杯B" }, site.Db.GetAllEntity<Bill_itemShortName>().Select(n => n.Itemshortname));
                Assert.Equal("杯B", site.Db.ExecuteScalarToString("select shorttitle from bill_orderProduct"));
            }
        }

        /// <summary>
        /// A column's width changed in the list is kept and given back when the list is shown again.
        /// </summary>
        [Fact]
        public void ColumnWidthsAreKept()
        {
            using (Site site = new Site("6201", 1, 0))
            {
                site.Orders.Columns["receivername"].Width = 177;
                Assert.Equal(177, site.Db.ExecuteScalarToInt("select width from bill_column where columncode='receivername'"));
                site.Show("0");
                Assert.Equal(177, site.Orders.Columns["receivername"].Width);
            }
        }

        /// <summary>
        /// 列表显示设置 leaves out an unticked column, 排序 orders the list by the chosen column, 商品简称库 keeps a short name typed in it.
        /// </summary>
        [Fact]
        public void TheListSettingsAreKept()
        {
            using (Site site = new Site("6301", 1, 0, "6302", 1, 5))
            {
                site.Click("tsColumnVisableSetting", f =>
                {
                    CheckedListBox columns = (CheckedListBox)f.Controls.Find("clbColumns", true).Single();
                    columns.SetItemChecked(columns.Items.Cast<Bean>().ToList().FindIndex(c => c.Value == "buyernick"), false);
                    Ok(f);
                    return false;
                });
                Assert.Null(site.Orders.Columns["buyernick"]);
                Assert.NotNull(site.Orders.Columns["receivername"]);

                // 排序: 采购单编号, 降序
                site.Run(((Button)site.List.Controls.Find("btSortSetting", true).Single()).PerformClick, f =>
                {
                    CheckedListBox columns = (CheckedListBox)f.Controls.Find("clbColumns", true).Single();
                    columns.SetItemChecked(columns.Items.Cast<Bean>().ToList().FindIndex(c => c.Value == "ordercode"), true);
                    ((ComboBox)f.Controls.Find("cmbSortType", true).Single()).SelectedIndex = 1;
                    Ok(f);
                    return false;
                });
                site.Show("-1");
                Assert.Equal(new[] { "6302", "6301" }, site.Orders.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["ordercode"].Value)));

                site.Click("tsProductShortName", f =>
                {
                    DataGridView items = (DataGridView)f.Controls.Find("dgvItems", true).Single();
                    int row = items.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["productName"].Value) == "采购杯6302").Index;
                    items.Rows[row].Cells["shortTitle"].Value = "小杯";
                    typeof(View.ManageShortTitleView).GetMethod("dgvItems_CellEndEdit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { items, new DataGridViewCellEventArgs(items.Columns["shortTitle"].Index, row) });
                    return true;
                });
                Assert.Equal("小杯", site.Db.GetFristEntityByWhere<Bill_itemShortName>("onlinekey={0}", "886302").Itemshortname);
            }
        }
    }
}
