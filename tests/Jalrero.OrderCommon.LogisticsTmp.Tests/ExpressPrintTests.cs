using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Xunit;

// The shell's settings and container are static and shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jalrero.OrderCommon.LogisticsTmp.Tests
{
    /// <summary>
    /// The express-slip print of orders through LogisticsSplitSinglePrintService, onto the express template of the order-common
    /// database and its .grf layout, through the print stand-in (grproLib, each job written to Print/).
    /// </summary>
    [Collection("order-common db")]
    public class ExpressPrintTests : ModuleSite
    {
        /// <summary>The shell's ToolServer (settings, districts, shops), as the program has it when a tool runs (its database made anew), before the module's site.</summary>
        static ExpressPrintTests()
        {
            File.Delete(Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "toolboxdata.sdf"));
            Type program = typeof(Renrafen.ToolBox.Register.PresenterRegister).Assembly.GetType("Renrafen.ToolBox.Program");
            Type programPresenter = program.Assembly.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            IContainer container = ObjectGetter.Container;
            ObjectGetter.Container = (IContainer)program.GetMethod("BuildContainer", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, null);
            foreach (string method in new[] { "SetupDatabase", "InitialToolServer" })
            {
                programPresenter.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, null);
            }
            ObjectGetter.Container = container;
        }

        [Fact]
        public void AnOrdersSlipIsPrintedOnItsTemplatesPrinterWithItsReceiverAndSender()
        {
            // the e-waybill module that the tool ships beside this one (its cainiao print service)
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.Service.CaiNiaoPrintSetService).Assembly).Build(ObjectGetter.Container);
            // the order database of platform 1 (ORDERPRINT) where SessionHelper opens it, with the tool's sender addresses and order products
            string toolDir = Path.GetDirectoryName(Path.GetDirectoryName(typeof(SessionHelper).Assembly.Location));
            string orderDb = Path.Combine(toolDir, "ORDERPRINT", "DB", "nsdata.sdf");
            Directory.CreateDirectory(Path.GetDirectoryName(orderDb));
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(orderDb);
            new Session(DbTypeEnum.Sqlite, "Data source=" + orderDb).ExecuteNonQuery(
                "create table bill_deliveryAddress (id integer primary key autoincrement, shopid int, contact nvarchar(50), telephone nvarchar(50), mobile nvarchar(50),"
                + " companyname nvarchar(100), province nvarchar(50), city nvarchar(50), district nvarchar(50), streetaddress nvarchar(200), zip nvarchar(20),"
                + " custom1 nvarchar(100), custom2 nvarchar(100), custom3 nvarchar(100));"
                + "insert into bill_deliveryAddress (shopid, contact, mobile, province, city, district, streetaddress) values (3, '王发货', '13900000000', '上海', '上海市', '青浦区', '华新镇1号');"
                + "create table bill_orderProduct (id integer primary key autoincrement, bill_order_id int, ordercode nvarchar(50), productname nvarchar(200), nums int)");
            // the template's layout, where the print looks for it
            string layout = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report", "顺丰速运.grf");
            Directory.CreateDirectory(Path.GetDirectoryName(layout));
            File.WriteAllText(layout, "<Report><DetailGrid><Field Name=\"receiverName\" /><Field Name=\"receiverAddress\" /><Field Name=\"receiverMobile\" />"
                + "<Field Name=\"senderName\" /><Field Name=\"senderAddress\" /></DetailGrid></Report>");
            string printFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print");
            Directory.CreateDirectory(printFolder);
            var before = new HashSet<string>(Directory.GetFiles(printFolder));

            ILogisticsSplitSinglePrintService service = ObjectGetter.GetService<ILogisticsSplitSinglePrintService>();
            // the print window first lists the platform's sender addresses, as the view does
            service.GetBillDeliveryAddressesList(1);
            Sys_shipTemplate template = ObjectGetter.GetService<IShipTemplateService>().GetShipTemplateById(1);
            var order = new Bill_orders { Id = 7, Ordercode = "E3001", Shopid = 3, Receivername = "李收", Receivermobile = "13700000000",
                Receiverdistrict = "浙江省 杭州市 西湖区", Receiverstreetaddress = "文三路9号", Deliveryaddressid = 1,
                Logisticsprinter = "顺丰打印机", Logisticsprinttmpname = "顺丰速运" };
            var orders = new Dictionary<string, IList<Bill_orders>> { { "E3001", new List<Bill_orders> { order } } };
            service.LogisticsPrinted(orders, template, false, new Dictionary<string, IList<Bill_orders>>(), 1, new Dictionary<string, Dictionary<int, Dictionary<string, int>>>());

            string job = File.ReadAllText(Directory.GetFiles(printFolder).Single(f => !before.Contains(f)));
            Assert.Contains("Printer: 顺丰打印机", job);
            Assert.Contains("receiverName = 李收", job);
            Assert.Contains("receiverMobile = 13700000000", job);
            Assert.Contains("senderName = 王发货", job);
            Assert.Contains("文三路9号", job);
        }
    }

}
