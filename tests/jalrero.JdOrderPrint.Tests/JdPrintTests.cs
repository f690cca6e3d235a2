using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using Jalrero.OrderCommon.Common.DbEntity;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.JdOrderPrint.Tests
{
    /// <summary>
    /// The JD tool's express-slip print jobs as its print dialogs run them: the tool's print presenter and dialogs, the order
    /// modules' registers as the shell runs them with the tool's folder, a template of 顺丰速运 and its layout in Tool/ORDERCOMMON/Report.
    /// </summary>
    public partial class JdOrderTests
    {
        /// <summary>
        /// 打印快递 → 立即打印 in the single-printer dialog: the orders are numbered from the typed start number by the courier's rule,
        /// printed with the shop's sender on the chosen printer and marked printed.
        /// </summary>
        [Fact]
        public void ExpressSlipNumbersTheOrdersFromTheStartNumberAndPrintsThemWithTheSender()
        {
            StartShell();
            Session toolDb = OpenToolDb();
            IList<Bill_order> orders = PrintableOrders(toolDb, AddShop(_pin, "JD-TOKEN-8001"));

            string text = PrintedBy(() => UseDialog<View.LogisticsSinglePrintView>(view =>
            {
                object numbers = Field(view, "shipTmpAndLogisticNoView1");
                ChoosePrinter((ComboBox)Field(numbers, "cmbPrinter"));
                ((TextBox)Field(numbers, "txtLogisticNo")).Text = "100000000001";
                ((CheckBox)Field(view, "ckbCheckProvince")).Checked = false;
                Click(view, "btnPrint_Click");
            }, () => ObjectGetter.GetPresenter<IOrdersPrintPresenter>().StartLogisticsSingleView(orders)));

            Assert.Contains("Printer: 快递打印机", text);
            Assert.Contains("billNo = 9101", text);
            Assert.Contains("billNo = 9102", text);
            Assert.Contains("senderName = 赵发货", text);
            IList<Bill_order> printed = toolDb.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToList();
            Assert.Equal(new[] { "100000000001", "100000000010" }, printed.Select(o => o.Logisticsno).ToArray());
            Assert.All(printed, o => Assert.Equal(1, o.Islogisticsprinted));
            Assert.All(printed, o => Assert.Equal("顺丰速运", o.Logisticscompany));
        }

        /// <summary>
        /// 打印快递 opens the single-printer dialog with 选择发货人 (the sender chooser) and 切换网点, the print component's choice (菜鸟打印组件)
        /// and 设置商品信息 (the express-template row) whole and within reach of a click: the choosers scale themselves to the font as they are
        /// made and their window's scaling then gives them their designed sizes scaled.
        /// </summary>
        [Fact]
        public void ExpressSlipDialogShowsTheChoosersButtonsWhole()
        {
            StartShell();
            IList<Bill_order> orders = PrintableOrders(OpenToolDb(), AddShop(_pin, "JD-TOKEN-8001"));
            string[] faults = null;
            UseDialog<View.LogisticsSinglePrintView>(view => faults = new[] { "btnChooseDiffPeople", "btnSendGoodsAddressManage", "cmbPrintTool", "btnSetContent" }
                .Select(name => ControlReach.Fault(view, name)).Where(fault => fault != null).ToArray(),
                () => ObjectGetter.GetPresenter<IOrdersPrintPresenter>().StartLogisticsSingleView(orders));
            Assert.True(faults.Length == 0, string.Join("; ", faults));
        }

        /// <summary>
        /// 打印快递 → 立即打印 while the print settings use several printers: the orders print on the chosen one, and the settings keep
        /// their list of printers.
        /// </summary>
        [Fact]
        public void ExpressSlipPrintKeepsTheSeveralPrintersOfThePrintSettings()
        {
            StartShell();
            Session toolDb = OpenToolDb();
            IList<Bill_order> orders = PrintableOrders(toolDb, AddShop(_pin, "JD-TOKEN-8001"));
            toolDb.UpdateByWhere(new Bill_printSet { Usemultiprinter = true, Logisticsprinters = "快递打印机;备用打印机" }, "1=1");

            string text = PrintedBy(() => UseDialog<View.LogisticsSinglePrintView>(view =>
            {
                object numbers = Field(view, "shipTmpAndLogisticNoView1");
                ChoosePrinter((ComboBox)Field(numbers, "cmbPrinter"));
                ((TextBox)Field(numbers, "txtLogisticNo")).Text = "100000000001";
                ((CheckBox)Field(view, "ckbCheckProvince")).Checked = false;
                Click(view, "btnPrint_Click");
            }, () => ObjectGetter.GetPresenter<IOrdersPrintPresenter>().StartLogisticsSingleView(orders)));

            Assert.Contains("Printer: 快递打印机", text);
            Assert.Equal("快递打印机;备用打印机", toolDb.GetEntityListByWhere<Bill_printSet>("1=1").Single().Logisticsprinters);
        }

        /// <summary>
        /// 打印快递's 包裹数量 edited to a count of ten or more: the order is given that count.
        /// </summary>
        [Fact]
        public void ExpressSlipPackageCountOfTenOrMoreIsKept()
        {
            StartShell();
            IList<Bill_order> orders = PrintableOrders(OpenToolDb(), AddShop(_pin, "JD-TOKEN-8001"));
            UseDialog<View.LogisticsSinglePrintView>(view =>
            {
                DataGridView grid = (DataGridView)Field(view, "dgvPrintInfo");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["orderCode"].Value) == "9101");
                row.Cells["packageCount"].Value = "12";
                view.GetType().GetMethod("dgvPrintInfo_CellEndEdit", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new object[] { grid, new DataGridViewCellEventArgs(grid.Columns["packageCount"].Index, row.Index) });
            }, () => ObjectGetter.GetPresenter<IOrdersPrintPresenter>().StartLogisticsSingleView(orders));
            Assert.Equal(12, orders.Single(o => o.Ordercode == "9101").PackageNum);
        }

        /// <summary>
        /// 批量设置打印信息 (the print-set dialog of the several-printers view) → 确定: each order gets the template, printer and its
        /// number, saved; 立即打印 of the several-printers view then prints them on that printer.
        /// </summary>
        [Fact]
        public void PrintSetGivesEachOrderItsNumberAndTheSeveralPrintersViewPrintsThem()
        {
            StartShell();
            Session toolDb = OpenToolDb();
            IList<Bill_order> orders = PrintableOrders(toolDb, AddShop(_pin, "JD-TOKEN-8001"));
            IOrdersPrintPresenter print = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();

            UseDialog<View.LogisticsPrintSetView>(view =>
            {
                object numbers = Field(view, "shipTmpAndLogisticNoView1");
                ChoosePrinter((ComboBox)Field(numbers, "cmbPrinter"));
                ((TextBox)Field(numbers, "txtLogisticNo")).Text = "100000000038";
                Click(view, "btnOk_Click");
            }, () => print.StartLogisticsPrintSetView(orders));

            IList<Bill_order> set = toolDb.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToList();
            Assert.Equal(new[] { "100000000038", "100000000047" }, set.Select(o => o.Logisticsno).ToArray());
            Assert.All(set, o => Assert.Equal("快递打印机", o.Logisticsprinter));

            string text = PrintedBy(() => UseDialog<View.LogisticsPluralityPrintView>(view => Click(view, "btnPrint_Click"), () => print.StartLogisticsPluralityView(set)));
            Assert.Contains("Printer: 快递打印机", text);
            Assert.Contains("billNo = 9102", text);
            Assert.All(toolDb.GetEntityListByWhere<Bill_order>("1=1"), o => Assert.Equal(1, o.Islogisticsprinted));
        }

        /// <summary>
        /// 获取京东快递新的运单号: each order gets the next waybill number of the merchant code from JD (jingdong.etms.waybillcode.get),
        /// kept in the tool; an unknown merchant code gets JD's message and no number.
        /// </summary>
        [Fact]
        public void NewJdWaybillNumbersComeFromJdForTheMerchantCode()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("jd", "customers", "[{\"customerCode\":\"010K1234\",\"vender_id\":8001,\"prefix\":\"JDVA\",\"next\":7,\"provinces\":[\"北京\"]}]");
                market.Put("jd", "shops", Shops);
                StartShell();
                Session toolDb = OpenToolDb();
                int shopId = AddShop(_pin, "JD-TOKEN-8001");
                IList<Bill_order> orders = PrintableOrders(toolDb, shopId);
                IOrdersPrintPresenter print = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();

                string message;
                IList<Bill_order> got = print.GetNewLogisticsJD(orders, shopId, "010K1234", out message);

                Assert.Equal(string.Empty, message);
                Assert.Equal(new[] { "JDVA0000000007", "JDVA0000000008" }, got.Select(o => o.Logisticsno).ToArray());
                Assert.Equal("JDVA0000000008", toolDb.GetFristEntityByWhere<Bill_order>("orderCode={0}", "9102").Logisticsno);

                Assert.Empty(print.GetNewLogisticsJD(orders, shopId, "NOSUCH", out message));
                Assert.StartsWith("获取电子面单号失败", message);
            }
        }

        /// <summary>
        /// 编辑商家编码 (and 获取京东快递新的运单号 with no code saved): the dialog lists the JD shops and 确定 keeps the code and
        /// promise type under the shop id, where the list and the print read them.
        /// </summary>
        [Fact]
        public void MerchantCodeDialogSavesTheCodeWhereTheToolReadsIt()
        {
            StartShell();
            int shopId = AddShop(_pin, "JD-TOKEN-8001");
            UseDialog<View.EditMerchantCodeView>(view =>
            {
                ((ComboBox)Field(view, "cmbShop")).SelectedValue = shopId.ToString();
                ((TextBox)Field(view, "txtCode")).Text = "010K5678";
                ((ComboBox)Field(view, "cmbPromiseType")).SelectedValue = "2";
                Click(view, "btnOK_Click");
            }, () => ObjectGetter.GetPresenter<IEditMerchantCodePresenter>().Start());

            Assert.Equal("010K5678", Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", shopId.ToString(), ""));
            Assert.Equal("2", Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", shopId + "-JDMerchantPromiseType", ""));
        }

        /// <summary>
        /// An e-waybill template (新京东快递) first asks whether the print component runs (the single-printer view through the order
        /// module, the several-printers view through the tool's own check): with none here (no Windows loader, no component) the
        /// answer is no, and the print view shows the tool's own install message instead of failing.
        /// </summary>
        [Fact]
        public void EwaybillPrintFindsNoPrintComponentHere()
        {
            StartShell();
            PrintableOrders(OpenToolDb(), AddShop(_pin, "JD-TOKEN-8001"));
            Assert.False(ObjectGetter.GetPresenter<IOrdersPrintPresenter>().CheckIsExit("jdtool"));
            Assert.False(ObjectGetter.GetPresenter<IOrdersPrintPresenter>().CheckIsExit());
        }

        /// <summary>
        /// 获取新的运单号（换货单） where no shop has the cainiao e-waybill service: the tool's tip to subscribe it, and no number.
        /// </summary>
        [Fact]
        public void NewCainiaoNumberWithoutTheServiceShowsTheSubscribeTip()
        {
            StartShell();
            IList<Bill_order> orders = PrintableOrders(OpenToolDb(), AddShop(_pin, "JD-TOKEN-8001"));
            IList<Bill_order> updated = new List<Bill_order>();
            string message = null;
            UseDialog<Jalrero.OrderCommon.LogisticsTmp.View.OrdertipsView>(tip => { },
                () => message = ObjectGetter.GetPresenter<IOrdersPrintPresenter>().GetNewDzmdCodeLogic(orders, ref updated));
            Assert.Equal("未订购", message);
            Assert.Empty(updated);
        }

        /// <summary>
        /// The next waybill number of a courier: SF's numbers carry SF's check digit, other couriers' count up by the step.
        /// </summary>
        [Fact]
        public void NextWaybillNumberFollowsTheCouriersRule()
        {
            string next = null;
            Assert.True(Common.LogisticNoTool.GetLogistNums("顺丰速运", "100000000001", "1", ref next, true));
            Assert.Equal("100000000010", next);
            Assert.True(Common.LogisticNoTool.GetLogistNums("圆通速递", "YT0099", "2", ref next, true));
            Assert.Equal("YT0101", next);
        }

        /// <summary>
        /// 打印快递 merged (合并): two orders of one receiver at another district than the first order's both stay, in one group.
        /// </summary>
        [Fact]
        public void MergedExpressSlipsKeepEveryOrderOfAReceiverAtASecondAddress()
        {
            StartShell();
            Func<string, Bill_order> order = d => new Bill_order { Shopid = 7, Receivermobile = "139", Receivername = "李雷", Receiverdistrict = d, Receiverstreetaddress = "中山路1号" };

            Dictionary<string, List<Bill_order>> groups = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>()
                .UniteOrder(new List<Bill_order> { order("玄武区"), order("余杭区"), order("余杭区") });

            Assert.Equal(new[] { 1, 2 }, groups.Values.Select(g => g.Count).OrderBy(c => c));
        }

        /// <summary>
        /// Two waiting orders of the shop with a sender (the shop's default, as 选择发货人 saves it), a 顺丰速运 template with its
        /// layout, and the order modules' registers that the print dialogs use.
        /// </summary>
        private static IList<Bill_order> PrintableOrders(Session toolDb, int shopId)
        {
            // the order modules' registers, which the shell runs with the tool's folder: the modules' copies that the tool's classes
            // were bound to (the tool folder's load in another test may have brought in second ones)
            foreach (Assembly module in new[] { typeof(Jalrero.OrderCommon.DzmdInfo.Dao.WaybillCountDao).Assembly,
                typeof(Presenter.ShipTmpAndLogisticNoPresenter).GetProperty("ShipTemplateManagePresenter").PropertyType.Assembly,
                typeof(Presenter.PrintSetPresenter).GetConstructors().Single().GetParameters().Select(p => p.ParameterType.Assembly).First(a => a.GetName().Name == "Jalrero.OrderCommon.DeliveryTmp") })
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(module).Build(ObjectGetter.Container);
            }
            // the order modules' data in the tool's database, as Jalrero.OrderCommon.Common.CommonData.Initial sets it for the tool
            // (its own start reads a Windows path of the calling assembly), on each loaded copy of the module
            Type commonData = typeof(Jalrero.OrderCommon.Common.CommonData);
            foreach (Assembly copy in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name == commonData.Assembly.GetName().Name))
            {
                copy.GetType(commonData.FullName).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "JDORDER");
            }
            // and its tables (the waybill count, ...), which its upgrade script makes there
            System.Xml.XmlDocument script = new System.Xml.XmlDocument();
            script.LoadXml((string)commonData.Assembly.GetType("Jalrero.OrderCommon.Common.UpdateDbSql").GetMethod("GetUpdateSql").Invoke(null, null));
            foreach (System.Xml.XmlNode sql in script.SelectNodes("root/version/sql"))
            {
                try
                {
                    toolDb.ExecuteNonQuery(sql.InnerText.Trim());
                }
                catch (Exception)
                {
                    // a statement of SQL Server's that the upgrade lets fail as well
                }
            }
            Bill_deliveryAddress sender = toolDb.Insert(new Bill_deliveryAddress { Shopid = shopId, Contact = "赵发货", Province = "北京", City = "北京市", District = "朝阳区", Streetaddress = "建国路88号", Mobile = "139" });
            toolDb.Insert(new Sys_ShopDefault { Shopid = shopId, Shopname = "京东 " + shopId, deliveryAddressId = sender.Id, Modifytime = DateTime.Now });
            Sys_shipTemplate template = toolDb.Insert(new Sys_shipTemplate { ShipTemplateName = "京东顺丰", Tmpname = "京东顺丰", Shipcompanyid = 4, Shipcompanyname = "顺丰速运", Show = true, Modifytime = DateTime.Now });
            toolDb.Insert(new Bill_printSet { Logisticsprinters = "快递打印机", Defaultlogisticsid = template.Id, Modifytime = DateTime.Now });
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "京东顺丰.grf"), "<Report><DetailGrid>" + string.Concat(new[] { "receiverName", "billNo", "senderName" }
                .Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");
            IList<Bill_order> orders = new List<Bill_order>();
            foreach (string code in new[] { "9101", "9102" })
            {
                Bill_order order = toolDb.Insert(new Bill_order { Shopid = shopId, Ordercode = code, State = 1, Receivername = "收" + code, Receiverdistrict = "北京 北京市 朝阳区", Receiverstreetaddress = "建国路" + code, Receivermobile = "138" + code, Deliveryaddressid = sender.Id, Logisticsprinttmpid = template.Id, Logisticsprinttmpname = "京东顺丰" });
                toolDb.Insert(new Bill_orderProduct { Bill_order_id = order.Id, Productname = "保温杯", Nums = 1, Price = 20m });
                orders.Add(order);
            }
            return orders;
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

        /// <summary>
        /// Runs start, which shows a dialog of type T, and once it is open hands it to user (as a user at the screen would act on it);
        /// the JD print tip that the print shows on the way is acknowledged.
        /// </summary>
        private static void UseDialog<T>(Action<T> user, Action start) where T : Form
        {
            Timer tips = new Timer { Interval = 100 };
            tips.Tick += delegate
            {
                foreach (Form tip in Application.OpenForms.OfType<View.JDPrintTipsView>().Where(f => f.Visible).ToList())
                {
                    tip.DialogResult = DialogResult.OK;
                }
            };
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T view = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (view != null)
                {
                    timer.Stop();
                    user(view);
                    view.Close();
                }
            };
            tips.Start();
            timer.Start();
            start();
            timer.Stop();
            tips.Stop();
        }

        /// <summary>
        /// The printer chosen in the dialog (added to its list of the machine's printers, which a test machine may not have).
        /// </summary>
        private static void ChoosePrinter(ComboBox printers)
        {
            printers.Items.Add("快递打印机");
            printers.SelectedItem = "快递打印机";
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void Click(object view, string handler)
        {
            view.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
        }
    }
}
