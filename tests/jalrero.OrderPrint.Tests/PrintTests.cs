using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.OrderPrint.Tests
{
    /// <summary>
    /// What the shell hands a tool through ToolServer: its shops (ShopData) and the user's settings
    /// (ConfigData, every setting at its default), and no base data (BaseData: no district or courier is found).
    /// </summary>
    internal class Shell : RealProxy
    {
        private readonly Sys_shop _shop;

        private Shell(Type type, Sys_shop shop) : base(type) { _shop = shop; }

        public static void Start(Sys_shop shop)
        {
            ToolServer.ShopData = (IShopData)new Shell(typeof(IShopData), shop).GetTransparentProxy();
            ToolServer.ConfigData = (IConfigData)new Shell(typeof(IConfigData), shop).GetTransparentProxy();
            ToolServer.BaseData = (IBaseData)new Shell(typeof(IBaseData), shop).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            object result;
            switch (call.MethodName)
            {
                case "GetShops": result = new List<Sys_shop> { _shop }; break;
                case "GetShopById": result = (int)call.Args[0] == _shop.Id ? _shop : null; break;
                case "GetShopsBySys": result = new List<Sys_shop>(((int[])call.Args[0]).Contains(_shop.Sysid) ? new[] { _shop } : new Sys_shop[0]); break;
                case "GetShopBeanImgsBySys": result = new List<BeanWithImg> { new BeanWithImg { Name = _shop.Name, Value = _shop.Id.ToString() } }; break;
                case "GetUserConfig": case "GetSysConfig": result = call.Args[3]; break;
                case "SetUserConfig": result = null; break;
                case "GetDistrictById": case "GetShipCompanyById": result = null; break;
                default: throw new NotSupportedException(call.MethodName);
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    public class PrintTests
    {
        /// <summary>
        /// 打印发货单 → 立即打印 (the list's menu → the print dialog with its sender, printer and template, as the registers join them):
        /// the note's layout from Tool/ORDERCOMMON/Report is filled with the order's fields, a record per product, and printed to a Print/
        /// file; the order is marked printed, and the list's row carries the mark to the next job (打印快递单 saves the rows' orders whole).
        /// </summary>
        [Fact]
        public void DeliveryNotePrintWritesTheOrdersFieldsAndAProductPerRecord()
        {
            using (OrderSite site = new OrderSite())
            {
                Shell.Start(new Sys_shop { Id = 1, Name = "小店", Sysid = 1 });
                // The order-common database (the delivery-note templates) as the tool's start opens it: CommonData.Initial("ORDERCOMMON").
                string common = "Data source=" + Path.Combine(Path.GetTempPath(), "ordercommon-" + Guid.NewGuid().ToString("N") + ".sdf");
                Session.CreateDbIfNotExists(DbTypeEnum.Sqlite, common, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "logisticstmp.sql"));
                typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "ORDERCOMMON");
                ToolServer.SetDdConnString("ORDERCOMMON", common);
                site.Db.Insert(new Bill_deliveryAddress { Contact = "赵发货", Province = "浙江省", City = "杭州市", District = "西湖区", Streetaddress = "文三路2号" });
                site.Db.Insert(new Sys_ShopDefault { Shopid = 1, Shopname = "小店", Peopleinfo = "赵发货", deliveryAddressId = site.Db.GetEntityListByWhere<Bill_deliveryAddress>("1=1").Single().Id });
                int id = site.AddOrder("1001", "张三", 50m, "T恤", 20m, 2, "袜子", 5m, 2);
                string reportDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "ORDERCOMMON", "Report");
                Directory.CreateDirectory(reportDir);
                File.WriteAllText(Path.Combine(reportDir, "发货单.grf"),
                    "<Report><DetailGrid><Field Name=\"receiverName\" DBFieldName=\"receiverName\"/><Field Name=\"ordernos\" DBFieldName=\"ordernos\"/>" +
                    "<Field Name=\"itemName\" DBFieldName=\"itemName\"/><Field Name=\"nums\" DBFieldName=\"nums\"/><Field Name=\"shopName\" DBFieldName=\"shopName\"/></DetailGrid></Report>");
                IOrderListPresenter presenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                object view = presenter.GetType().GetProperty("View", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter, null);
                OrderListView list = (OrderListView)view.GetType().GetMethod("GetOrderListView").Invoke(view, null);
                Form shell = new Form();
                shell.Controls.Add((Control)view);
                shell.Show();
                presenter.SearchColumnsAndData(new OrderListSearchConditionEntity { orderState = 0, shopId = 1, printState = -1, shipCompanyId = -1, pageNum = 1 });
                list.dgvOrderList.SelectAll();
                Timer user = new Timer { Interval = 100 };
                user.Tick += delegate
                {
                    DeliveryPrintView dialog = Application.OpenForms.OfType<DeliveryPrintView>().FirstOrDefault(f => f.Visible);
                    if (dialog == null) return;
                    user.Stop();
                    ComboBox printers = (ComboBox)typeof(ChoosePrinterAndTmpView).GetField("cmbPrinter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog.ChoosePrinterAndTmpView1);
                    printers.Items.Add("打印机1");
                    printers.SelectedItem = "打印机1";
                    typeof(DeliveryPrintView).GetMethod("btnPrint_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                };
                user.Start();
                string printDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print");
                DateTime before = DateTime.Now.AddSeconds(-1);

                ((ToolStripMenuItem)typeof(OrderListView).GetField("tsdPrintDelivery", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).PerformClick();
                user.Stop();

                string text = File.ReadAllText(Directory.GetFiles(printDir).Where(f => File.GetLastWriteTime(f) >= before).OrderBy(File.GetLastWriteTime).Last());
                Assert.Contains("Printer: 打印机1", text);
                Assert.Contains("Record 2", text);
                Assert.DoesNotContain("Record 3", text);
                Assert.Contains("receiverName = 张三", text);
                Assert.Contains("ordernos = 1001", text);
                Assert.Contains("itemName = 袜子", text);
                Assert.Contains("shopName = 小店", text);
                Assert.Equal(1, site.Order(id).Isdeliveryprinted);
                Assert.Equal(1, ((Bill_order)list.dgvOrderList.Rows[0].Tag).Isdeliveryprinted);
                shell.Close();
            }
        }

        /// <summary>
        /// Express slips printed through the tool's single-printer print service (as 打印快递单 hands them on) with a base template
        /// leave a Print/ file with the order's receiver and the sender, one record per print number.
        /// </summary>
        [Fact]
        public void ExpressSlipPrintWritesTheReceiverAndSenderOfEachOrder()
        {
            using (OrderSite site = new OrderSite())
            {
                Shell.Start(new Sys_shop { Id = 1, Name = "小店", Sysid = 1 });
                // The order-common database (templates and their labels) as the tool's start opens it: CommonData.Initial("ORDERCOMMON").
                string common = "Data source=" + Path.Combine(Path.GetTempPath(), "ordercommon-" + Guid.NewGuid().ToString("N") + ".sdf");
                Session.CreateDbIfNotExists(DbTypeEnum.Sqlite, common, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "logisticstmp.sql"));
                typeof(Jalrero.OrderCommon.Common.CommonData).GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "ORDERCOMMON");
                ToolServer.SetDdConnString("ORDERCOMMON", common);
                int id = site.AddOrder("2001", "李雷", 30m, "帽子", 30m, 1);
                Bill_order order = site.Order(id);
                order.Receiverdistrict = "浙江省 杭州市 西湖区";
                order.Receiverstreetaddress = "文三路1号";
                order.Logisticsprinter = "打印机2";
                string reportDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "ORDERCOMMON", "Report");
                Directory.CreateDirectory(reportDir);
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "ORDERPRINT", "Report", "顺丰速运.grf"), Path.Combine(reportDir, "顺丰速运.grf"), true);
                IOrdersPrintLogisticsSingleService service = ObjectGetter.GetService<IOrdersPrintLogisticsSingleService>();
                var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };
                var template = new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { Id = 1, ShipTemplateName = "顺丰速运", Width = 2300, Height = 1270 };
                string printDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print");
                DateTime before = DateTime.Now.AddSeconds(-1);
                string message = string.Empty;

                service.LogisticsPrinted(orders, template, false, null, ref message);

                string text = File.ReadAllText(Directory.GetFiles(printDir).Where(f => File.GetLastWriteTime(f) >= before).OrderBy(File.GetLastWriteTime).Last());
                Assert.Contains("Printer: 打印机2", text);
                Assert.Contains("receiverName = 李雷", text);
                Assert.Contains("文三路1号", text);
                Assert.DoesNotContain("Record 2", text);
            }
        }

        /// <summary>
        /// 打印提货单 (BillOfLoadingPresenter.Print, as its dialog's 打印 calls it): the chosen orders' products summed by product are printed
        /// with the 提货单 layout to a Print/ file, and each order is marked as having its bill of loading printed.
        /// </summary>
        [Fact]
        public void BillOfLoadingPrintsTheSummedProductsAndMarksTheOrdersPrinted()
        {
            using (OrderSite site = new OrderSite())
            {
                Shell.Start(new Sys_shop { Id = 1, Name = "小店", Sysid = 1 });
                int first = site.AddOrder("3001", "张三", 40m, "T恤", 20m, 2);
                int second = site.AddOrder("3002", "李四", 60m, "T恤", 20m, 3);
                string reportDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "ORDERCOMMON", "Report");
                Directory.CreateDirectory(reportDir);
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "ORDERPRINT", "Report", "提货单.grf"), Path.Combine(reportDir, "提货单.grf"), true);
                IList<Bill_order> orders = new List<Bill_order> { site.Order(first), site.Order(second) };
                IList<Bill_orderProduct> products = ObjectGetter.GetService<IBillOfLoadingService>().GetBillProdect(orders);
                string printDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print");
                DateTime before = DateTime.Now.AddSeconds(-1);

                ObjectGetter.GetPresenter<IPresenter.IBillOfLoadingPresenter>().Print(products, "打印机3");

                string text = File.ReadAllText(Directory.GetFiles(printDir).Where(f => File.GetLastWriteTime(f) >= before).OrderBy(File.GetLastWriteTime).Last());
                Assert.Contains("Printer: 打印机3", text);
                Assert.Contains("itemName = T恤", text);
                Assert.Contains("nums = 5", text);
                Assert.DoesNotContain("Record 2", text);
                Assert.Equal(1, site.Order(first).IsBillOfLoadingPrinted);
                Assert.Equal(1, site.Order(second).IsBillOfLoadingPrinted);
                Assert.Equal("张三", site.Order(first).Receivername);
            }
        }

        /// <summary>
        /// 打印提货单 of orders one of which belongs to a shop since deleted: the other orders' products are listed.
        /// </summary>
        [Fact]
        public void BillOfLoadingOfAnOrderWhoseShopIsGoneListsTheOtherOrders()
        {
            using (OrderSite site = new OrderSite())
            {
                Shell.Start(new Sys_shop { Id = 1, Name = "小店", Sysid = 1 });
                Bill_order kept = site.Order(site.AddOrder("3011", "张三", 40m, "T恤", 20m, 2));
                Bill_order gone = site.Order(site.AddOrder("3012", "李四", 60m, "短裤", 20m, 3));
                gone.Shopid = 2;

                IList<Bill_orderProduct> products = ObjectGetter.GetService<IBillOfLoadingService>().GetBillProdect(new List<Bill_order> { kept, gone });

                Assert.Equal("T恤", products.Single().Productname);
            }
        }
    }
}
