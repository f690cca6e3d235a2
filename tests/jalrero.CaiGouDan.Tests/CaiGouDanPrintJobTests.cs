using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.CaiGouDan.Common;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.DbEntity.ViewEntity;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.View;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.CaiGouDan.Tests
{
    /// <summary>
    /// The purchase-order list's print, e-waybill, print-setting and express-detail jobs, each clicked in the started list (its tool bar and
    /// detail pane) on purchase orders downloaded from the marketplace stand-in, with the dialogs it opens answered as a user would.
    /// </summary>
    public class CaiGouDanPrintJobTests
    {
        /// <summary>
        /// The shell with the tool (DownloadJobTests.StartShellWithTool), the tool's database where the program keeps it beside the order modules
        /// (their sessions of the tool's platform, 11, open it there), the modules' own database (their templates, waybill records), a Tmall supplier shop whose purchase orders are downloaded from the stand-in, and the tool's list started on them.
        /// </summary>
        private sealed class Site : IDisposable
        {
            private readonly string _dir;
            private readonly string _folder;
            public readonly MarketSite Market = new MarketSite();
            public readonly Session Db;
            public readonly Session ModuleDb;
            public readonly int ShopId;
            public readonly OrderListView List;

            public Site(params string[] purchaseOrders)
            {
                Market.Put("taobao", "shops", "[{\"user_id\":7490,\"nick\":\"tm-print\",\"type\":\"B\",\"user_type\":\"2\",\"session\":\"TOKEN-7490\"}]");
                Market.Put("taobao", "purchaseorders", "[" + string.Join(",", purchaseOrders) + "]");
                _dir = DownloadJobTests.StartShellWithTool();
                _folder = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location)), "CAIGOUDAN");
                // (a fresh one: a run stopped before its end leaves its database)
                if (Directory.Exists(_folder))
                {
                    Directory.Delete(_folder, true);
                }
                Directory.CreateDirectory(Path.Combine(_folder, "DB"));
                CommonData.Initial(CommonData.ToolView, "Data source=" + Path.Combine(_folder, "DB", "nsdata.sdf"));
                Db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                // the order modules' own database (DB/nsdata.sdf beside them), made afresh by their start as the tool's start runs it
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                File.Delete(Path.Combine(Path.GetDirectoryName(typeof(Jalrero.OrderCommon.Common.CommonData).Assembly.Location), "DB", "nsdata.sdf"));
                Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
                ModuleDb = new Session(DbTypeEnum.Sqlite, Jalrero.OrderCommon.Common.CommonData.CommonConnString);
                // the unique waybill index the modules' first start makes (the test folder's user settings record it made before)
                ModuleDb.ExecuteNonQuery("create unique index if not exists logiscticsNo on bill_waybillCount(logiscticsNo)");
                ShopId = DownloadJobTests.AddShop("tm-print", "TOKEN-7490", 11);
                OrderConditionEntity condition = new OrderConditionEntity
                {
                    ShopId = ShopId, SysId = 11, TradeType = 1, State = "WAIT_SELLER_SEND_GOODS;", CreateOrUpdate = "新建时间", StartTime = DateTime.Now.AddDays(-200), EndTime = DateTime.Now
                };
                Assert.True(DownloadJobTests.OffThread(() => ObjectGetter.GetService<IDownloadOfOrderDetailService>().DownloadOrderDetail(condition)).IsOk);
                DownloadJobTests.Pump(() => Db.ExecuteScalarToInt("select count(*) from bill_orderProduct") == purchaseOrders.Length);
                ObjectGetter.GetPresenter<IPresenter.IStartOrderPrintPresenter>().Start();
                List = (OrderListView)CommonData.ToolView.GetCurrentDisplayView().Controls.Find("OrderListView", true).Single();
            }

            public Bill_order Order(string code)
            {
                return Db.GetEntityListByWhere<Bill_order>("ordercode={0}", code).Single();
            }

            /// <summary>
            /// The list's orders chosen (all, or those of the codes given).
            /// </summary>
            public void Choose(params string[] codes)
            {
                DataGridView grid = (DataGridView)List.Controls.Find("gridOrders", true).Single();
                foreach (DataGridViewRow row in grid.Rows)
                {
                    row.Selected = codes.Length == 0 || codes.Contains(row.Cells["ordercode"].Value.ToString());
                }
            }

            /// <summary>
            /// The tool bar's menu item (or, where none has the text, its button) of this text.
            /// </summary>
            public ToolStripItem Item(string text)
            {
                ToolStrip strip = (ToolStrip)List.Controls.Find("tsPrintJobs", true).Single();
                return strip.Items.OfType<ToolStripDropDownItem>().SelectMany(i => i.DropDownItems.Cast<ToolStripItem>()).Concat(strip.Items.Cast<ToolStripItem>()).First(i => i.Text == text);
            }

            public void Dispose()
            {
                List.OrderListPresenter.CloseTooltipView();
                Market.Dispose();
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                Directory.Delete(_dir, true);
                Directory.Delete(_folder, true);
            }
        }

        private static string PurchaseOrder(string id, string receiver, string title, int createdDaysAgo = 0)
        {
            return DownloadJobTests.PurchaseOrder(id, "tm-print", "WAIT_SELLER_SEND_GOODS", receiver, title, createdDaysAgo);
        }

        /// <summary>
        /// Runs start; every message box and dialog it opens goes to user (on a timer's tick), which answers or closes it and returns what it read.
        /// </summary>
        private static List<string> UseDialogs(Action start, Func<Form, string> user)
        {
            List<string> seen = new List<string>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // (the list's searches run under a wait window, which closes itself)
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.GetType().Name != "ProgressForm");
                    if (form == null)
                    {
                        return;
                    }
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        string text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        seen.Add(text);
                        form.DialogResult = text.StartsWith("确定") || text.StartsWith("取消的电子面单号") ? DialogResult.OK : DialogResult.Cancel;
                        return;
                    }
                    timer.Stop();
                    try
                    {
                        seen.Add(user(form));
                    }
                    finally
                    {
                        if (!form.IsDisposed && form.Visible)
                        {
                            form.Close();
                        }
                        timer.Start();
                    }
                };
                timer.Start();
                start();
            }
            return seen;
        }

        private static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        private static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// A layout of Tool/ORDERCOMMON/Report holding the fields given; the Print/ file a print writes after the time given.
        /// </summary>
        private static void Layout(string name, params string[] fields)
        {
            string reportDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(reportDir);
            File.WriteAllText(Path.Combine(reportDir, name + ".grf"), "<Report><DetailGrid>" + string.Concat(fields.Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");
        }

        private static string[] Printed(DateTime after)
        {
            string printDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print");
            return Directory.Exists(printDir) ? Directory.GetFiles(printDir).Where(f => File.GetLastWriteTime(f) >= after).OrderBy(File.GetLastWriteTime).Select(File.ReadAllText).ToArray() : new string[0];
        }

        /// <summary>
        /// An express-slip template of the order module's (shown, in its database), with its 商品名称 label kept, and the print settings' single printer.
        /// </summary>
        private static Sys_shipTemplate ExpressTemplate(Site site, string name, bool isDzmd = false, int companyId = 3, string company = "圆通速递")
        {
            Sys_shipTemplate template = new Sys_shipTemplate { ShipTemplateName = name, Shipcompanyid = companyId, Shipcompanyname = company, IsDzmd = isDzmd, Show = true, Isbase = false, Width = 2300, Height = 1270, Modifytime = DateTime.Now };
            site.ModuleDb.Insert(template);
            template = site.ModuleDb.GetFristEntityByWhere<Sys_shipTemplate>("shipTemplateName={0}", name);
            site.ModuleDb.Insert(new Sys_shipTemplateLable { Sys_shiptemplate_id = template.Id, Name = "商品名称", Show = true, Modifytime = DateTime.Now });
            site.Db.Insert(new Bill_printSet { Usemultiprinter = false, Logisticsprinters = "快递打印机", Invoicetmpprinter = "发货打印机", Modifytime = DateTime.Now });
            return template;
        }

        /// <summary>
        /// 打印快递单 → 立即打印 with a plain template and a first waybill number: each chosen purchase order's slip is printed with its receiver,
        /// goods, the chosen sender and the next number; the orders keep their numbers and are marked printed, the template its last number.
        /// </summary>
        [Fact]
        public void ExpressSlipsArePrintedNumberedFromTheFirstNumber()
        {
            using (Site site = new Site(PurchaseOrder("5101", "张三", "采购水杯"), PurchaseOrder("5102", "李四", "采购茶盘")))
            {
                Sys_shipTemplate template = ExpressTemplate(site, "采购快递单测试");
                Layout("采购快递单测试", "receiverName", "logisticsNo", "itemInfo", "senderName");
                site.Db.Insert(new Bill_deliveryAddress { Contact = "王发货", Mobile = "13900000009", Isdefault = true, Modifytime = DateTime.Now });
                site.Choose();
                DateTime before = DateTime.Now.AddSeconds(-1);

                UseDialogs(() => ((ToolStripSplitButton)site.Item("打印快递单")).PerformButtonClick(), form =>
                {
                    Field<TextBox>(form, "txtFirstNo").Text = "YT0099";
                    Click(form, "btnPrint_Click");
                    return form.Text;
                });

                string text = string.Join("\n", Printed(before));
                Assert.Contains("Printer: 快递打印机", text);
                Assert.Contains("receiverName = 张三", text);
                Assert.Contains("senderName = 王发货", text);
                Assert.Contains("itemInfo = 采购水杯", text);
                Assert.Equal(new[] { "YT0099", "YT0100" }, new[] { site.Order("5101"), site.Order("5102") }.Select(o => o.Logisticsno).OrderBy(n => n).ToArray());
                Assert.Equal(1, site.Order("5102").Islogisticsprinted);
                Assert.Equal("采购快递单测试", site.Order("5102").Logisticsprinttmpname);
                Assert.Equal("YT0100", site.ModuleDb.GetFristEntityByWhere<Bill_logisticsNo>("logisticstmpid={0}", template.Id).Curlogisticsno);
            }
        }

        /// <summary>
        /// Chooses the delivery-note printer and template (发货单) in a ChoosePrinterAndTmpView of the dialog.
        /// </summary>
        private static void ChooseDeliveryPrinter(ChoosePrinterAndTmpView view)
        {
            Field<ComboBox>(view, "cmbPrinter").Text = "发货打印机";
            ComboBox templates = Field<ComboBox>(view, "cmbInvoiceTmp");
            templates.SelectedItem = templates.Items.Cast<Sys_invoiceTmp>().Single(t => t.Tmpname == "发货单");
        }

        /// <summary>
        /// 打印发货单 → 打印发货单 → 立即打印: the chosen printer and template print each purchase order's note (its receiver, code and products)
        /// and the orders are marked printed.
        /// </summary>
        [Fact]
        public void DeliveryNotesArePrintedWithTheChosenTemplateAndMarked()
        {
            using (Site site = new Site(PurchaseOrder("5201", "张三", "采购水杯")))
            {
                Layout("发货单", "receiverName", "ordernos", "itemName");
                site.Choose();
                DateTime before = DateTime.Now.AddSeconds(-1);

                UseDialogs(() => site.Item("打印发货单").PerformClick(), form =>
                {
                    ChooseDeliveryPrinter(((DeliveryPrintView)form).ChoosePrinterAndTmpView1);
                    Click(form, "btnPrint_Click");
                    return form.Text;
                });

                string text = string.Join("\n", Printed(before));
                Assert.Contains("Printer: 发货打印机", text);
                Assert.Contains("receiverName = 张三", text);
                Assert.Contains("ordernos = 5201", text);
                Assert.Contains("itemName = 采购水杯", text);
                Assert.Equal(1, site.Order("5201").Isdeliveryprinted);
            }
        }

        /// <summary>
        /// 打印快递单 → 套打 → 立即打印: the slip on the express printer and the note on the delivery printer, both marks set.
        /// </summary>
        [Fact]
        public void CombinedPrintPrintsTheSlipAndTheNote()
        {
            using (Site site = new Site(PurchaseOrder("5301", "张三", "采购水杯")))
            {
                ExpressTemplate(site, "采购套打快递单");
                Layout("采购套打快递单", "receiverName", "logisticsNo");
                Layout("发货单", "receiverName", "ordernos");
                site.Choose();
                DateTime before = DateTime.Now.AddSeconds(-1);

                UseDialogs(() => site.Item("套打").PerformClick(), form =>
                {
                    Field<TextBox>(form, "txtFirstNo").Text = "ZT500";
                    ChooseDeliveryPrinter(((LogisticsSinglePrintView)form).ChoosePrinterAndTmpView1);
                    Click(form, "btnPrint_Click");
                    return form.Text;
                });

                string[] printed = Printed(before);
                Assert.Contains(printed, t => t.Contains("Printer: 快递打印机") && t.Contains("logisticsNo = ZT500"));
                Assert.Contains(printed, t => t.Contains("Printer: 发货打印机") && t.Contains("ordernos = 5301"));
                Assert.Equal(1, site.Order("5301").Islogisticsprinted);
                Assert.Equal(1, site.Order("5301").Isdeliveryprinted);
            }
        }

        /// <summary>
        /// 打印发货单 → 打印提货单 → 打印: the chosen orders' same product summed on one line of the 提货单 layout; both orders marked.
        /// </summary>
        [Fact]
        public void BillOfLoadingSumsTheProductsAndMarksTheOrders()
        {
            using (Site site = new Site(PurchaseOrder("5401", "张三", "采购水杯"), PurchaseOrder("5402", "李四", "采购水杯")))
            {
                Layout("提货单", "itemName", "nums");
                site.Choose();
                DateTime before = DateTime.Now.AddSeconds(-1);

                UseDialogs(() => site.Item("打印提货单").PerformClick(), form =>
                {
                    Field<ComboBox>(form, "cmbPrinter").Text = "提货打印机";
                    Click(form, "btnPrint_Click");
                    return form.Text;
                });

                string text = string.Join("\n", Printed(before));
                Assert.Contains("Printer: 提货打印机", text);
                Assert.Contains("itemName = 采购水杯", text);
                Assert.Contains("nums = 4", text);
                Assert.DoesNotContain("Record 2", text);
                Assert.Equal(new[] { 1, 1 }, new[] { site.Order("5401"), site.Order("5402") }.Select(o => o.IsBillOfLoadingPrinted).ToArray());
            }
        }

        /// <summary>
        /// 打印快递单 → 打印多个运单号（拆单）: the LogisticsTmp module's split print window opens on the chosen purchase order.
        /// </summary>
        [Fact]
        public void SplitPrintOpensTheModulesWindowOnTheChosenOrders()
        {
            using (Site site = new Site(PurchaseOrder("5501", "张三", "采购水杯"), PurchaseOrder("5502", "李四", "采购茶盘")))
            {
                // an e-waybill template, which the window offers
                ExpressTemplate(site, "系统-电子面单-圆通速递", true);
                site.Choose("5502");

                List<string> seen = UseDialogs(() => site.Item("打印多个运单号（拆单）").PerformClick(), form =>
                {
                    DataGridView orders = Field<DataGridView>(form, "dgvPrintInfo");
                    return form.Name + ":" + string.Join(",", orders.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => Convert.ToString(c.Value)).Where(v => v.StartsWith("55")));
                });

                Assert.Equal(new[] { "LogisticsSplitSinglePrintView:5502" }, seen.ToArray());
            }
        }

        /// <summary>
        /// 打印快递单 → 立即打印 with the 网点 template 系统-电子面单-圆通速递(网点账号): the courier stand-in hands each chosen purchase order a
        /// number of the account of 电子面单网点账号设置; the slips are printed with them and the orders keep them.
        /// </summary>
        [Fact]
        public void OutletTemplatePrintsTheCouriersNumbers()
        {
            using (Site site = new Site(PurchaseOrder("6601", "张三", "采购水杯"), PurchaseOrder("6602", "李四", "采购茶盘")))
            {
                site.Market.Put("yto", "accounts", "[{\"ShipperCode\":\"YTO\",\"CustomerName\":\"yto-6601\",\"CustomerPwd\":\"key-6601\"}]");
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "1");
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ytAccount", "yto-6601");
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ytPassword", "key-6601");
                Sys_shipTemplate template = ExpressTemplate(site, "系统-电子面单-圆通速递(网点账号)", true);
                Layout("系统-电子面单-圆通速递(网点账号)", "receiverName", "logisticsNo");
                site.Db.Insert(new Bill_deliveryAddress { Contact = "王发货", Mobile = "13900000009", Province = "浙江省", City = "杭州市", District = "西湖区", Streetaddress = "文一路1号", Isdefault = true, Modifytime = DateTime.Now });
                site.Choose();
                DateTime before = DateTime.Now.AddSeconds(-1);

                UseDialogs(() => ((ToolStripSplitButton)site.Item("打印快递单")).PerformButtonClick(), form =>
                {
                    ComboBox templates = Field<ComboBox>(form, "cmbShipTemplate");
                    templates.SelectedItem = templates.Items.Cast<Sys_shipTemplate>().Single(t => t.Id == template.Id);
                    Click(form, "btnPrint_Click");
                    return form.Text;
                });

                JArray numbers = (JArray)JObject.Parse(site.Market.Read("yto", "waybills"))["numbers"];
                string text = string.Join("\n", Printed(before));
                foreach (string code in new[] { "6601", "6602" })
                {
                    string number = (string)numbers.Single(n => (string)n["OrderCode"] == code)["LogisticCode"];
                    Assert.Equal(number, site.Order(code).Logisticsno);
                    Assert.Contains("logisticsNo = " + number, text);
                }
                Assert.Contains("Printer: 快递打印机", text);
            }
        }

        /// <summary>
        /// 打印快递单 with 打印设置's 使用多台打印机打印快递单: each chosen order's slip goes to the printer of its print info, with its template.
        /// </summary>
        [Fact]
        public void SeveralPrintersEachPrintTheirOrders()
        {
            using (Site site = new Site(PurchaseOrder("6801", "张三", "采购水杯"), PurchaseOrder("6802", "李四", "采购茶盘")))
            {
                Sys_shipTemplate template = ExpressTemplate(site, "采购多台快递单");
                Layout("采购多台快递单", "receiverName", "logisticsNo");
                Bill_printSet printSet = site.Db.GetEntityListByWhere<Bill_printSet>().Single();
                printSet.Usemultiprinter = true;
                site.Db.UpdateByKey(printSet);
                foreach (string[] info in new[] { new[] { "6801", "打印机甲" }, new[] { "6802", "打印机乙" } })
                {
                    Bill_order order = site.Order(info[0]);
                    order.Logisticsprinttmpid = template.Id;
                    order.Logisticsprinter = info[1];
                    order.Logisticsno = "YT" + info[0];
                    site.Db.UpdateByKey(order);
                }
                site.List.SearchData();
                site.Choose();
                DateTime before = DateTime.Now.AddSeconds(-1);

                UseDialogs(() => ((ToolStripSplitButton)site.Item("打印快递单")).PerformButtonClick(), form =>
                {
                    ((SimpleButton)form.Controls.Find("btnPrint", true).Single()).PerformClick();
                    return form.Text;
                });

                string[] printed = Printed(before);
                Assert.Equal(2, printed.Length);
                Assert.Contains(printed, t => t.Contains("Printer: 打印机甲") && t.Contains("logisticsNo = YT6801") && !t.Contains("李四"));
                Assert.Contains(printed, t => t.Contains("Printer: 打印机乙") && t.Contains("logisticsNo = YT6802") && !t.Contains("张三"));
            }
        }

        /// <summary>
        /// An order given a number of the shop's YTO subscription, as the e-waybill print leaves it (with the module's count of it).
        /// </summary>
        private static Bill_order WithWaybill(Site site, string code, string number, string template)
        {
            Bill_order order = site.Order(code);
            order.Logisticsno = number;
            order.Logisticscompanyid = 3;
            order.Logisticscompany = "圆通速递";
            order.Logisticsprinttmpname = template;
            order.PrintedShopId = site.ShopId;
            order.Islogisticsprinted = 1;
            site.Db.UpdateByKey(order);
            // the e-waybill module's count of the printed number
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            site.ModuleDb.Insert(new Bill_waybillCount { OrderCode = code, LogiscticsNo = number, ShipCompanyId = 3, SysId = 11, OperationType = 1, SourceFrom = "淘宝菜鸟接口", OperationTime = now, CreateTime = now, ModifyTime = now });
            return order;
        }

        /// <summary>
        /// 电子面单 → 回收菜鸟运单号 (confirmed): the stand-in marks the shop's cainiao number recycled and the purchase order loses it.
        /// </summary>
        [Fact]
        public void RecycledCainiaoNumberIsMarkedInTheStandInAndLeavesTheOrder()
        {
            using (Site site = new Site(PurchaseOrder("5601", "张三", "采购水杯")))
            {
                site.Market.Put("taobao", "accounts", "[{\"ShipperCode\":\"YTO\",\"CustomerName\":\"tm-print\",\"Balance\":10}]");
                site.Market.Put("taobao", "waybills", "{\"numbers\":[{\"ShipperCode\":\"YTO\",\"LogisticCode\":\"100000000007\",\"OrderCode\":\"5601\",\"CustomerName\":\"tm-print\",\"Cancelled\":false}]}");
                WithWaybill(site, "5601", "100000000007", "系统-电子面单-圆通速递");
                site.List.SearchData();
                site.Choose();

                List<string> said = UseDialogs(() => site.Item("回收菜鸟运单号").PerformClick(), form => form.Text);

                Assert.Contains("取消电子面单号成功", said);
                Assert.True((bool)JObject.Parse(site.Market.Read("taobao", "waybills"))["numbers"][0]["Cancelled"]);
                Assert.Equal("", site.Order("5601").Logisticsno);
            }
        }

        /// <summary>
        /// 电子面单 → 回收网点运单号 (confirmed) of a YTO outlet-account number and of a 百世快递(供应链) one: withdrawn at the courier
        /// stand-in with the account of 电子面单网点账号设置 (百世供应链: account, key and customer code), and the purchase order loses it.
        /// </summary>
        [Theory]
        [InlineData("yto", "YTO", "yt", "圆通网点账号电子面单")]
        [InlineData("best", "BEST", "gyl", "系统-电子面单-百世快递(供应链)")]
        public void RecycledOutletNumberIsWithdrawnAtTheCourierAndLeavesTheOrder(string platform, string shipper, string key, string template)
        {
            using (Site site = new Site(PurchaseOrder("5701", "张三", "采购水杯")))
            {
                site.Market.Put(platform, "accounts", "[{\"ShipperCode\":\"" + shipper + "\",\"CustomerName\":\"acc-5701\",\"CustomerPwd\":\"key-5701\"}]");
                site.Market.Put(platform, "waybills", "{\"numbers\":[{\"ShipperCode\":\"" + shipper + "\",\"LogisticCode\":\"NO570100\",\"OrderCode\":\"5701\",\"CustomerName\":\"acc-5701\",\"Cancelled\":false}]}");
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", key + "Account", "1");
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", key + "Account", "acc-5701");
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", key + "Password", "key-5701");
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", key + "CustomerCode", "C5701");
                WithWaybill(site, "5701", "NO570100", template);
                site.List.SearchData();
                site.Choose();

                List<string> said = UseDialogs(() => site.Item("回收网点运单号").PerformClick(), form => form.Text);

                Assert.Contains("取消电子面单号成功", said);
                Assert.True((bool)JObject.Parse(site.Market.Read(platform, "waybills"))["numbers"][0]["Cancelled"]);
                Assert.Equal("", site.Order("5701").Logisticsno);
            }
        }

        /// <summary>
        /// 电子面单 → 获取新的运单号（换货单） (confirmed): the shop's YTO cainiao subscription hands the purchase order a new number.
        /// </summary>
        [Fact]
        public void NewCainiaoNumberReplacesTheOrdersNumber()
        {
            using (Site site = new Site(PurchaseOrder("5801", "张三", "采购水杯")))
            {
                site.Market.Put("taobao", "accounts", "[{\"ShipperCode\":\"YTO\",\"CustomerName\":\"tm-print\",\"CpType\":2,\"BranchCode\":\"B1\",\"BranchName\":\"西湖网点\",\"Balance\":10,"
                    + "\"Address\":{\"province\":\"浙江省\",\"city\":\"杭州市\",\"district\":\"西湖区\",\"detail\":\"文一路1号\"}}]");
                site.Market.Put("taobao", "waybills", "{\"counters\":{\"YTO\":100000000007},\"numbers\":[{\"ShipperCode\":\"YTO\",\"LogisticCode\":\"100000000007\",\"OrderCode\":\"5801\",\"CustomerName\":\"tm-print\",\"Cancelled\":false}]}");
                WithWaybill(site, "5801", "100000000007", "系统-电子面单-圆通速递");
                site.List.SearchData();
                site.Choose();

                List<string> said = UseDialogs(() => site.Item("获取新的运单号（换货单）").PerformClick(), form => form.Text);

                Assert.Contains("获取当前订单的又一电子面单号成功", said);
                Assert.Equal("100000000008", site.Order("5801").Logisticsno);
            }
        }

        /// <summary>
        /// 电子面单 → 创建百世供应链订单: refused for an order of another courier; reported created for a 百世汇通 order with its number.
        /// </summary>
        [Fact]
        public void BestSupplyChainOrderIsRefusedForOtherCouriersAndReportedCreated()
        {
            using (Site site = new Site(PurchaseOrder("5901", "张三", "采购水杯")))
            {
                WithWaybill(site, "5901", "HT590100", "百世快递");
                site.List.SearchData();
                site.Choose();
                List<string> said = UseDialogs(() => site.Item("创建百世供应链订单").PerformClick(), form => form.Text);
                Bill_order order = site.Order("5901");
                order.Logisticscompany = "百世汇通";
                site.Db.UpdateByKey(order);
                site.List.SearchData();
                site.Choose();
                said.AddRange(UseDialogs(() => site.Item("创建百世供应链订单").PerformClick(), form => form.Text));

                Assert.Equal(new[] { "当前订单中包含有非百世快递的订单，无法创建百世供应链订单！", "创建百世供应链订单成功" }, said.ToArray());
            }
        }

        /// <summary>
        /// 电子面单 → 批量发货提醒: each chosen order's receiver gets the shop's type-2 template, filled with the order's fields, through the SMS
        /// gateway stand-in, with the SMS account kept by the SMS tool.
        /// </summary>
        [Fact]
        public void ShipReminderGoesThroughTheSmsGatewayWithTheTemplateFilled()
        {
            using (Site site = new Site(PurchaseOrder("6001", "张三", "采购水杯")))
            {
                site.Market.Put("sms", "users", "[{\"account\":\"sms-6001\",\"leftCount\":50}]");
                ObjectGetter.GetDao<Jalrero.OrderCommon.SmsTmp.IDao.ISMSTemplateManageDao>().InsertOrUpdateSmsTemplate(new Jalrero.OrderCommon.SmsTmp.DbEntity.Sys_SmsDefualtTemplate
                {
                    TemplateType = 2, ShopId = site.ShopId.ToString(), IsWork = "True", TemplateSkuName = "发货提醒", ModifyTime = DateTime.Now,
                    TemplateMessage = "【店】[收货人姓名]您好，订单[订单编号]已由[快递公司]发出，单号[快递单号]"
                });
                ToolServer.ConfigData.SetUserConfig("APPConfig", "SMSC", "SMSCUSER", "sms-6001");
                WithWaybill(site, "6001", "YT600100", "圆通速递");
                site.List.SearchData();
                site.Choose();

                UseDialogs(() => site.Item("批量发货提醒").PerformClick(), form => form.Text);

                JObject sent = (JObject)Assert.Single(JArray.Parse(site.Market.Read("sms", "messages")));
                Assert.Equal("13800000001", (string)sent["mobile"]);
                Assert.Equal("【店】张三您好，订单6001已由圆通速递发出，单号YT600100", (string)sent["content"]);
            }
        }

        /// <summary>
        /// 系统设置's print items each end in their window (the order modules' ones as the tool's registers and the modules' join them);
        /// 打印设置 keeps the express printer typed there.
        /// </summary>
        [Fact]
        public void SettingItemsOpenTheirWindows()
        {
            using (Site site = new Site(PurchaseOrder("6101", "张三", "采购水杯")))
            {
                ExpressTemplate(site, "采购设置快递单");
                Layout("采购设置快递单", "receiverName");
                Dictionary<string, string> opened = new Dictionary<string, string>();
                foreach (string item in new[] { "打印设置", "快递单模板管理", "发/提货单模板管理", "可用面单数管理", "按省份默认快递", "电子面单网点账号设置", "已拆单面单号查询",
                    "安能快递盲区转件设置", "顺丰月结账号设置", "单号使用统计" })
                {
                    List<Form> before = Application.OpenForms.Cast<Form>().ToList();
                    List<string> seen = UseDialogs(() => site.Item(item).PerformClick(), form =>
                    {
                        if (form is PrintSetView)
                        {
                            Field<ComboBox>(form, "cmbPrinter").Text = "设置打印机";
                            Click(form, "btnConfirm_Click");
                        }
                        return form.GetType().Name;
                    });
                    // a window shown without waiting for it
                    foreach (Form form in Application.OpenForms.Cast<Form>().Except(before).ToList())
                    {
                        seen.Add(form.GetType().Name);
                        form.Close();
                    }
                    // (可用面单数管理 first asks, for each e-waybill template of a courier the shops have not set up, for the shell's Taobao shop)
                    opened[item] = seen.Last();
                }

                Assert.Equal(new Dictionary<string, string>
                {
                    { "打印设置", "PrintSetView" }, { "快递单模板管理", "ShipTemplateManageView" }, { "发/提货单模板管理", "InvoiceTemplateManageView" },
                    { "可用面单数管理", "CanDzmdManage" }, { "按省份默认快递", "DefaultProvinceView" }, { "电子面单网点账号设置", "ModifyKdInfo" },
                    { "已拆单面单号查询", "LogisticsNoCountView" }, { "安能快递盲区转件设置", "ExpressTransferSet" }, { "顺丰月结账号设置", "AddDzmdInfoView" },
                    { "单号使用统计", "WaybillCountView" }
                }, opened);
                Assert.Equal("设置打印机", site.Db.GetEntityListByWhere<Bill_printSet>().Single().Logisticsprinters);
            }
        }

        /// <summary>
        /// The detail pane's 已拆单号: the chosen order's split waybill numbers (bill_LogisticsNoCount).
        /// </summary>
        [Fact]
        public void TheChosenOrdersSplitNumbersAreShown()
        {
            using (Site site = new Site(PurchaseOrder("6201", "张三", "采购水杯"), PurchaseOrder("6202", "李四", "采购茶盘")))
            {
                site.Db.Insert(new Bill_LogisticsNoCount { OrderCode = "6202", LogisticsNo = "YT620201,YT620202", ShopId = site.ShopId, Modifytime = DateTime.Now });

                site.Choose("6202");

                Assert.Equal("YT620201,YT620202", site.List.Controls.Find("txtSplitCode", true).Single().Text);
            }
        }

        /// <summary>
        /// The detail pane's 快递跟踪: the chosen order's waybill traced through kuaidi100's query (the setting's default address, through the
        /// program's proxy) by its courier's code; the steps the courier stand-in keeps, newest first.
        /// </summary>
        [Fact]
        public void ExpressTraceListsTheChosenOrdersSteps()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (Site site = new Site(PurchaseOrder("6301", "张三", "采购水杯")))
            {
                try
                {
                    WebRequest.DefaultWebProxy = new WebProxy(Environment.GetEnvironmentVariable("MARKETSERVER_URL"));
                    site.Market.Put("kdniao", "traces", "[{\"LogisticCode\":\"SF630100\",\"State\":\"2\",\"Traces\":[{\"Time\":\"2026-12-06 09:00:00\",\"Context\":\"快件已揽收\"},"
                        + "{\"Time\":\"2026-12-06 18:00:00\",\"Context\":\"快件到达杭州转运中心\"}]}]");
                    Bill_order order = site.Order("6301");
                    order.Logisticsno = "SF630100";
                    // 顺丰速运 of the shell's couriers
                    order.Logisticscompanyid = ToolServer.BaseData.GetShipCompanyList().Single(c => c.Name == "顺丰速运").Id;
                    site.Db.UpdateByKey(order);
                    site.List.SearchData();
                    site.Choose("6301");

                    ((Button)site.List.Controls.Find("btnExpressQuery", true).Single()).PerformClick();

                    DataGridView steps = (DataGridView)site.List.Controls.Find("dgvPackageFollowing", true).Single();
                    Assert.Equal(new[] { "2026-12-06 18:00:00 快件到达杭州转运中心", "2026-12-06 09:00:00 快件已揽收" },
                        steps.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value).ToArray());
                    Assert.Equal("物流信息", site.List.Controls.Find("lblPackageMessage", true).Single().Text);
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                }
            }
        }

        /// <summary>
        /// The detail pane's 所在城市 → 设置: the province, city and district chosen in its window are shown for the chosen order.
        /// </summary>
        [Fact]
        public void TheCityChosenInItsWindowIsShown()
        {
            using (Site site = new Site(PurchaseOrder("6401", "张三", "采购水杯")))
            {
                // the shell's districts (base data) of platform 1, which the window lists: a province, its city and the city's district
                Session shellDb = new Session();
                foreach (string[] place in new[] { new[] { "浙江省", "" }, new[] { "杭州市", "浙江省" }, new[] { "西湖区", "杭州市" } })
                {
                    shellDb.ExecuteNonQuery("insert into sys_sysDistrict (sysId, district, parent, parentId, del) select 1, {0}, {1}, ifnull((select min(id) from sys_sysDistrict where sysId = 1 and district = {1}), 0), 0"
                        + " where not exists (select 1 from sys_sysDistrict where sysId = 1 and district = {0})", place[0], place[1]);
                }
                site.Choose("6401");

                List<string> chosen = UseDialogs(() => ((Button)site.List.Controls.Find("btnSettingCity", true).Single()).PerformClick(), form =>
                {
                    string city = ((DistinctSettingView)form)._locationCity;
                    Click(form, "btnOk_Click");
                    return city;
                });

                Assert.Equal("浙江省杭州市西湖区", chosen.Single());
                Assert.Equal("浙江省杭州市西湖区", site.List.Controls.Find("txtCity", true).Single().Text);
            }
        }

        /// <summary>
        /// The list's start shows the history tip when an order was paid over three months ago; a click on the tool bar closes it.
        /// </summary>
        [Fact]
        public void TheHistoryTipShowsForOldOrdersAndTheToolBarClosesIt()
        {
            using (Site site = new Site(PurchaseOrder("6501", "张三", "采购水杯")))
            {
                // paid 100 days ago, then the list started again
                site.Db.ExecuteNonQuery("update bill_order set tradetime = {0}", DateTime.Now.AddDays(-100));
                site.List.OrderListPresenter.Start();
                Func<Form> tip = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "TooltipTextView" && f.Visible);
                Assert.NotNull(tip());

                site.Item("系统设置").PerformClick();

                Assert.Null(tip());
            }
        }
    }
}
