using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using grproLib;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.OrderPrint.Tests
{
    /// <summary>
    /// What the shell hands a tool through ToolServer: its shops (ShopData) and the user's settings
    /// (ConfigData, every setting at its default).
    /// </summary>
    internal class Shell : RealProxy
    {
        private readonly Sys_shop _shop;

        private Shell(Type type, Sys_shop shop) : base(type) { _shop = shop; }

        public static void Start(Sys_shop shop)
        {
            ToolServer.ShopData = (IShopData)new Shell(typeof(IShopData), shop).GetTransparentProxy();
            ToolServer.ConfigData = (IConfigData)new Shell(typeof(IConfigData), shop).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            object result;
            switch (call.MethodName)
            {
                case "GetShopById": result = (int)call.Args[0] == _shop.Id ? _shop : null; break;
                case "GetShopsBySys": result = new List<Sys_shop>(((int[])call.Args[0]).Contains(_shop.Sysid) ? new[] { _shop } : new Sys_shop[0]); break;
                case "GetUserConfig": case "GetSysConfig": result = call.Args[3]; break;
                case "SetUserConfig": result = null; break;
                default: throw new NotSupportedException(call.MethodName);
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    public class PrintTests
    {
        /// <summary>
        /// A delivery note printed through the tool's print service (template from Tool/ORDERCOMMON/Report, records
        /// filled when the report asks for them) leaves a Print/ file with the order's fields, a record per product.
        /// </summary>
        [Fact]
        public void DeliveryNotePrintWritesTheOrdersFieldsAndAProductPerRecord()
        {
            using (OrderSite site = new OrderSite())
            {
                Shell.Start(new Sys_shop { Id = 1, Name = "小店", Sysid = 1 });
                int id = site.AddOrder("1001", "张三", 50m, "T恤", 20m, 2, "袜子", 5m, 2);
                string reportDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "ORDERCOMMON", "Report");
                Directory.CreateDirectory(reportDir);
                File.WriteAllText(Path.Combine(reportDir, "发货单测试.grf"),
                    "<Report><DetailGrid><Field Name=\"receiverName\" DBFieldName=\"receiverName\"/><Field Name=\"ordernos\" DBFieldName=\"ordernos\"/>" +
                    "<Field Name=\"itemName\" DBFieldName=\"itemName\"/><Field Name=\"nums\" DBFieldName=\"nums\"/><Field Name=\"shopName\" DBFieldName=\"shopName\"/></DetailGrid></Report>");
                IPrintDeleverBaseService service = ObjectGetter.GetService<IPrintDeleverBaseService>();
                GridppReport report = new GridppReport();
                var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { site.Order(id) } } };
                report.FetchRecord += () => service.ReportFetchRecord(report, orders);
                string printDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print");
                DateTime before = DateTime.Now.AddSeconds(-1);

                service.Print(report, "打印机1", "发货单测试");

                string text = File.ReadAllText(Directory.GetFiles(printDir).Where(f => File.GetLastWriteTime(f) >= before).OrderBy(File.GetLastWriteTime).Last());
                Assert.Contains("Printer: 打印机1", text);
                Assert.Contains("Record 2", text);
                Assert.DoesNotContain("Record 3", text);
                Assert.Contains("receiverName = 张三", text);
                Assert.Contains("ordernos = 1001", text);
                Assert.Contains("itemName = 袜子", text);
                Assert.Contains("shopName = 小店", text);
            }
        }
    }
}
