using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Xml;
using Autofac;
using jalrero.DDDDOrderPrint.Common;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.Service;
using Newtonsoft.Json.Linq;
using OBLALIA;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.SysAPI;
using Xunit;

// MARKETSERVER_URL is process-wide: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.DDDDOrderPrint.Tests
{
    /// <summary>
    /// What the shell hands the tool through ToolServer: its one Pinduoduo factory shop (ShopData), the settings at their defaults (ConfigData; the
    /// user's settings kept from the start on),
    /// the platform time, and the shell's factory calls (CJDD.Order), which the shell sends with the platform's SDK client (PDDClient) and
    /// the shop's token, as here.
    /// </summary>
    internal class Shell : RealProxy
    {
        public static readonly Sys_shop Shop = new Sys_shop { Id = 1, Name = "factory9001", Sysid = 57, UserId = 9001, Appkey = "t9001" };
        private static readonly Dictionary<string, string> UserConfig = new Dictionary<string, string>();
        public static readonly Dictionary<string, string> SysConfig = new Dictionary<string, string>();
        public static readonly List<Sys_shop> OtherShops = new List<Sys_shop>();

        private Shell(Type type) : base(type) { }

        public static void Start()
        {
            UserConfig.Clear();
            SysConfig.Clear();
            OtherShops.Clear();
            ToolServer.ShopData = (IShopData)new Shell(typeof(IShopData)).GetTransparentProxy();
            ToolServer.ConfigData = (IConfigData)new Shell(typeof(IConfigData)).GetTransparentProxy();
            ToolServer.Taobao = (IAPITaobao)new Shell(typeof(IAPITaobao)).GetTransparentProxy();
            ToolServer.CJDD = (IAPIPDDCJDD)new Shell(typeof(IAPIPDDCJDD)).GetTransparentProxy();
            ToolServer.RenrafenData = (IRenrafenData)new Shell(typeof(IRenrafenData)).GetTransparentProxy();
            ToolServer.BaseData = (IBaseData)new Shell(typeof(IBaseData)).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            object result;
            if (call.MethodBase.DeclaringType == typeof(IAPIPDDCJDDOrder))
            {
                PDDClient client = new PDDClient("http://relay.vendor.example/Handlers/DefaultPDDClientHandler.ashx", "key", "secret", Shop.Appkey, string.Empty);
                MethodInfo execute = typeof(PDDClient).GetMethods().Single(m => m.Name == "Execute" && m.GetParameters().Length == 1);
                result = execute.MakeGenericMethod(((MethodInfo)call.MethodBase).ReturnType).Invoke(client, new[] { call.Args[0] });
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
            switch (call.MethodName)
            {
                case "GetShopById": result = (int)call.Args[0] == Shop.Id ? Shop : OtherShops.FirstOrDefault(s => s.Id == (int)call.Args[0]); break;
                case "GetUserConfig": result = UserConfig.TryGetValue(string.Join("/", call.Args.Take(3)), out string value) ? value : call.Args[3]; break;
                case "GetSysConfig": result = SysConfig.TryGetValue(string.Join("/", call.Args.Take(3)), out string sysValue) ? sysValue : call.Args[3]; break;
                case "SetUserConfig": UserConfig[string.Join("/", call.Args.Take(3))] = (string)call.Args[3]; result = null; break;
                case "UploadFunDataNum": result = null; break;
                case "GetShopsBySys": result = new List<Sys_shop> { Shop }.Concat(OtherShops).ToList(); break;
                case "GetShopBeanImgsBySys": result = new List<BeanWithImg> { new BeanWithImg(Shop.Name, Shop.Id.ToString(), null) }; break;
                case "GetDistrictById": result = null; break;
                case "get_TaobaoTime": result = DateTime.Now; break;
                case "get_Order": result = new Shell(typeof(IAPIPDDCJDDOrder)).GetTransparentProxy(); break;
                default: throw new NotSupportedException(call.MethodName);
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    /// <summary>
    /// The factory's jobs through the tool's own classes as its registers join them, against the marketplace stand-in: download (with the
    /// platform's status mapping), the waybill return (回传, its ship) and the delete of old orders.
    /// </summary>
    public sealed partial class JobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "cjddorder-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _site = new MarketSite();
        private readonly Session _db;

        /// <summary>
        /// The tool's database as its start makes it (CommonData.Initial, its upgrade script) and the order modules' tables, in the container
        /// that the registers of the tool and of the modules it ships fill, as the shell's tool loading fills it.
        /// </summary>
        public JobTests()
        {
            ObjectGetter.Container = new Container();
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")
                .Where(f => Path.GetFileName(f).StartsWith("Jalrero.OrderCommon.") || Path.GetFileName(f) == "jalrero.DDDDOrderPrint.dll"))
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(Assembly.Load(AssemblyName.GetAssemblyName(file))).Build(ObjectGetter.Container);
            }
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new TestToolView { Code = "CJDDORDER" }, "Data source=" + Path.Combine(_dir, "nsdata.sdf"));
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Run(UpdateDbSql.GetUpdateSql(0));
            Type common = typeof(Jalrero.OrderCommon.Common.CommonData);
            common.GetField("_commonToolCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "ORDERCOMMON");
            ToolServer.SetDdConnString("ORDERCOMMON", CommonData.ConnString);
            Run((string)common.Assembly.GetType("Jalrero.OrderCommon.Common.UpdateDbSql").GetMethod("GetUpdateSql", Type.EmptyTypes).Invoke(null, null));
            _db.ReloadDbSchema();
            Shell.Start();

            _site.Put("pdd", "shops", "[{\"owner_id\":\"9001\",\"owner_name\":\"factory\",\"code\":\"c9001\",\"access_token\":\"t9001\",\"refresh_token\":\"r9001\"}]");
            long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            _site.Put("pdd", "fds_orders", "[" +
                Order("F1", 1, now - 600000, "\"goods_name\":\"杯子\",\"goods_number\":2,\"goods_spec\":\"白色\",\"product_price\":10,\"product_sn\":\"G1\"") + "," +
                Order("F2", 2, now - 1200000, "\"goods_name\":\"帆布袋\",\"goods_number\":1") + "," +
                Order("F3", 3, now - 1800000, "\"goods_name\":\"雨伞\",\"goods_number\":1") + "," +
                Order("F4", 1, now - 5 * 3600000L, "\"goods_name\":\"旧单\",\"goods_number\":1") + "," +
                "{\"owner_id\":\"7\",\"mall_mask_id\":\"m7\",\"order_mask_sn\":\"X1\",\"status\":1,\"updated_time\":" + now + "}]");
        }

        private static string Order(string sn, int status, long updated, string goods)
        {
            return "{\"owner_id\":\"9001\",\"allow_time\":" + updated + ",\"mall_mask_id\":\"m1\",\"mall_mask_name\":\"甲店\",\"order_mask_sn\":\"" + sn + "\",\"status\":" + status
                + ",\"updated_time\":" + updated + ",\"province\":\"浙江省\",\"city\":\"杭州市\",\"district\":\"西湖区\"," + goods + "}";
        }

        private void Run(string script)
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(script);
            foreach (XmlNode sql in xml.SelectNodes("root/version/sql"))
            {
                try
                {
                    _db.ExecuteNonQuery(sql.InnerText.Trim());
                }
                catch (System.Data.SQLite.SQLiteException)
                {
                    // a column that another script made already
                }
            }
        }

        public void Dispose()
        {
            _site.Dispose();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Directory.Delete(_dir, true);
        }

        private DownloadMessage Download(int hours)
        {
            IDownloadOfOrderDetailService download = ObjectGetter.GetService<IDownloadOfOrderDetailService>();
            OrderConditionEntity condition = new OrderConditionEntity { ShopId = 1, StartTime = DateTime.Now.AddHours(-hours), EndTime = DateTime.Now.AddMinutes(1) };
            download.DownloadOrderDetail(condition);
            return download.GetOrderTotalResults(condition);
        }

        private Bill_order Stored(string code)
        {
            return _db.GetEntityListByWhere<Bill_order>("ordercode={0}", code).Single();
        }

        /// <summary>
        /// 下载订单: the shop's factory orders updated within the range are saved with their product line and mall; the platform's status
        /// becomes the tool's state (1 已分配, 2 已回传, 3 counted as 已回传); an order outside the range and another shop's are not fetched.
        /// Downloaded again, the stored orders are updated in place.
        /// </summary>
        [Fact]
        public void DownloadSavesTheShopsFactoryOrdersOfTheRangeWithTheirStates()
        {
            DownloadMessage message = Download(2);

            Assert.Equal(3, message.SuceesTotal);
            Assert.Equal(new[] { "F1", "F2", "F3" }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).OrderBy(c => c).ToArray());
            Bill_order f1 = Stored("F1");
            Assert.Equal(new[] { 1, 2, 2 }, new[] { f1.State, Stored("F2").State, Stored("F3").State });
            Assert.Equal("m1", f1.Buyercustom1);
            Assert.Equal("浙江省 杭州市 西湖区", f1.Receiverdistrict);
            Assert.Equal(20m, f1.Payment);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", f1.Id).Single();
            Assert.Equal("杯子", product.Productname);
            Assert.Equal(2, product.Nums);

            Download(2);
            Assert.Equal(3, _db.GetEntityListByWhere<Bill_order>("1=1").Count);
            Assert.Equal(f1.Id, Stored("F1").Id);
            Assert.Single(_db.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", "F1"));
        }

        /// <summary>
        /// 回传 (the factory's ship, PDDApiService.DealItem as the send service calls it): the stand-in marks the order returned with its
        /// waybill; returning it again is refused by the platform, which the tool reports as a failed return.
        /// </summary>
        [Fact]
        public void WaybillReturnMarksTheOrderReturnedAndIsRefusedTheSecondTime()
        {
            Download(2);
            Bill_order order = Stored("F1");
            order.Logisticsno = "YT100-1";
            order.Logisticscompanyid = 3;

            Assert.Equal(string.Empty, new PDDApiService(null).DealItem(Shell.Shop, order));
            JObject stored = JArray.Parse(_site.Read("pdd", "fds_orders")).OfType<JObject>().Single(o => (string)o["order_mask_sn"] == "F1");
            Assert.Equal(2, (int)stored["status"]);
            Assert.Equal("YT100", (string)stored["waybill_code"]);
            Assert.Equal("YTO", (string)stored["wp_code"]);

            string before = _site.Read("pdd", "fds_orders");
            Assert.Equal("回传失败", new PDDApiService(null).DealItem(Shell.Shop, order));
            Assert.Equal(before, _site.Read("pdd", "fds_orders"));
        }

        /// <summary>
        /// 删除历史订单: the shop's orders traded before the date go with their products; later ones stay.
        /// </summary>
        [Fact]
        public void DeleteRemovesTheOrdersTradedBeforeTheDate()
        {
            _db.Insert(new Bill_order { Ordercode = "OLD", Shopid = 1, Tradetime = DateTime.Now.AddDays(-40), Isdelete = 0 });
            int oldId = Stored("OLD").Id;
            _db.Insert(new Bill_orderProduct { Bill_order_id = oldId, Ordercode = "OLD", Productname = "旧货", Nums = 1 });
            _db.Insert(new Bill_order { Ordercode = "NEW", Shopid = 1, Tradetime = DateTime.Now, Isdelete = 0 });
            // The service reports through the shell's ToolServer.InvokeLabel (made by ToolServer.Initial in the program).
            typeof(ToolServer).GetField("_invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new System.Windows.Forms.Label());
            IBatchDeleteOrderListService service = ObjectGetter.GetService<IBatchDeleteOrderListService>();
            ManualResetEvent finished = new ManualResetEvent(false);
            service.UpdateFinished += (value, info) => finished.Set();
            string time = DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd HH:mm:ss");

            Assert.Equal(1, service.GetOrderListCount(time, 1));
            service.DeleteOrderList(time, 1);
            Assert.True(finished.WaitOne(30000), "the delete did not finish");

            Assert.Equal(new[] { "NEW" }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).ToArray());
            Assert.Empty(_db.GetEntityListByWhere<Bill_orderProduct>("1=1"));
        }
        /// <summary>
        /// 修改备注 (the seller note service): every chosen order gets its note and flag in the tool's order table and the service reports
        /// the end; an order not chosen keeps its note.
        /// </summary>
        [Fact]
        public void SellerNoteIsSavedOnEveryChosenOrder()
        {
            foreach (string code in new[] { "N1", "N2", "N3" })
            {
                _db.Insert(new Bill_order { Ordercode = code, Shopid = 1, Orderremark = "旧", Isdelete = 0 });
            }
            typeof(ToolServer).GetField("_invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new System.Windows.Forms.Label());
            IBatchEditSellerNoteService service = ObjectGetter.GetService<IBatchEditSellerNoteService>();
            ManualResetEvent finished = new ManualResetEvent(false);
            service.UpdateFinished += delegate { finished.Set(); };
            IList<Bill_order> orders = service.GetBillOrders(new List<int> { Stored("N1").Id, Stored("N2").Id });
            foreach (Bill_order order in orders)
            {
                order.Orderremark = "加急";
                order.Orderremarkflag = 1;
            }

            service.Update(orders);

            Assert.True(finished.WaitOne(30000), "the note update did not finish");
            Assert.Equal("加急", Stored("N1").Orderremark);
            Assert.Equal(1, Stored("N2").Orderremarkflag);
            Assert.Equal("旧", Stored("N3").Orderremark);
        }

        /// <summary>
        /// 短标题管理 (the short-title service as its presenter calls it): the short title given to a product goes to every order line
        /// of that outer code; a line of another code keeps its own.
        /// </summary>
        [Fact]
        public void ShortTitleGoesToEveryLineOfTheProductsOuterCode()
        {
            foreach (string[] line in new[] { new[] { "S1", "G1" }, new[] { "S2", "G1" }, new[] { "S3", "G2" } })
            {
                _db.Insert(new Bill_order { Ordercode = line[0], Shopid = 1, Outercode = line[1], Isdelete = 0 });
                _db.Insert(new Bill_orderProduct { Bill_order_id = Stored(line[0]).Id, Ordercode = line[0], Productname = "杯子" + line[1], Outercode = line[1], Nums = 1 });
            }
            IManageShortTitleService service = ObjectGetter.GetService<IManageShortTitleService>();
            Dictionary<string, string> shops;
            Bill_orderProduct product = service.GetBillOrderProducts(1, "G1", out shops).First(p => p.Outercode == "G1");
            product.Shorttitle = "杯";

            service.Update(product, false);

            Dictionary<string, string> titles = _db.GetEntityListByWhere<Bill_orderProduct>("1=1").ToDictionary(p => p.Ordercode, p => p.Shorttitle ?? string.Empty);
            Assert.Equal("杯", titles["S1"]);
            Assert.Equal("杯", titles["S2"]);
            Assert.Equal(string.Empty, titles["S3"]);
        }
    }

    /// <summary>
    /// A tool view that carries the tool code and shows what the tool displays in it.
    /// </summary>
    internal class TestToolView : ToolViewBase
    {
        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
        }

        public override void OpenTool()
        {
        }

        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            cancelClose = false;
        }
    }
}
