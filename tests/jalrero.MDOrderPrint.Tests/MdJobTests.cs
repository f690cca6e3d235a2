using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using Autofac.Builder;
using jalrero.MDOrderPrint.Common;
using jalrero.MDOrderPrint.DbEntity;
using jalrero.MDOrderPrint.DbEntity.ViewEntity;
using jalrero.MDOrderPrint.IService;
using jalrero.MDOrderPrint.Service;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.MDOrderPrint.Tests
{
    /// <summary>
    /// The tool's download, note and ship jobs through its services as its registers join them in the shell's container (the ship service, which
    /// no register of its parts holds, as its callers make it), over the tool database that DB/mdorder.sql makes, for a Mengdian shop of the
    /// shell (session M-SESSION-1), against the marketplace stand-in.
    /// </summary>
    public sealed class MdJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "md-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class MdToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public MdJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new MdToolView { Code = "MDORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 32;
            shop.Name = "萌店一号";
            shop.Authcode = RijndaelCrypt.EncryptTo("M-SESSION-1");
            shop.R2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "萌店一号").Id;
            _market.Put("mengdian", "shops", "[{\"session\":\"M-SESSION-1\",\"seller_id\":\"S1\",\"name\":\"萌店一号\"},{\"session\":\"M-SESSION-2\",\"seller_id\":\"S2\",\"name\":\"别家\"}]");
            _market.Put("mengdian", "orders", "[" + Order("S1", "M8001", "1", 30, "旺铺", "0") + "," + Order("S1", "M8002", "0", 20, "旺铺", "0") + "," + Order("S1", "M8003", "1", 60 * 24 * 3, "旺铺", "0") + ","
                + Order("S1", "M8004", "1", 10, "旺铺", "2") + "," + Order("S1", "M8005", "1", 10, "分销", "0") + "," + Order("S2", "M9001", "1", 10, "旺铺", "0") + "]");
        }

        internal static string Order(string seller, string no, string payStatus, int minutesAgo, string source, string returnType)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"seller_id\":\"" + seller + "\",\"order_no\":\"" + no + "\",\"order_id\":\"id-" + no + "\",\"order_status\":\"0\",\"pay_status\":\"" + payStatus +
                   "\",\"delivery_status\":\"0\",\"order_source\":\"" + source + "\",\"create_time\":\"" + time + "\",\"pay_time\":\"" + time + "\",\"real_amount\":\"29.90\"," +
                   "\"delivery_amount\":\"5.00\",\"remark\":\"尽快发货\",\"order_flag_memo\":\"\",\"receiver_name\":\"张三\",\"receiver_tel\":\"13800000000\"," +
                   "\"receiver_address\":\"浙江省 杭州市 西湖区 文三路100号\",\"detail_goods\":[{\"id\":\"g-" + no + "\",\"itemid\":\"I77\",\"itemname\":\"保温杯\",\"productid\":\"77\"," +
                   "\"goodscode\":\"G77\",\"productscode\":\"BWB-1\",\"imageurl\":\"\",\"itemdescription\":\"白色 500ml\",\"qty\":\"2\",\"price\":\"12.45\",\"amount\":\"24.90\"," +
                   "\"realamount\":\"24.90\",\"returntype\":\"" + returnType + "\",\"returnstatus\":\"" + (returnType == "0" ? "" : "4") + "\"}]}";
        }

        private DownloadMessage Download(OrderConditionEntity condition)
        {
            condition.ShopId = _shopId;
            return ObjectGetter.GetService<IDownloadBaseService>().Download(condition);
        }

        [Fact]
        public void DownloadByCreateTime_SavesTheShopsPaidOrdersInTheSpan_WithTheirGoodsAndReceiver()
        {
            DownloadMessage message = Download(new OrderConditionEntity { Pay_Status = "1", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now, CreateOrUpdate = "Create" });

            Assert.True(message.IsOk, message.ErrorMessage);
            // paid orders of this shop in the last day (every source): M8001, M8004, M8005; M8002 is unpaid, M8003 older, M9001 another shop's
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToList();
            Assert.Equal(new[] { "M8001", "M8004", "M8005" }, orders.Select(o => o.Ordercode).ToArray());
            Bill_order order = orders[0];
            Assert.Equal((int)OrderStateEnum.等待发货, order.State);
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal(5m, order.Postfee);
            Assert.Equal("张三", order.Receivername);
            Bill_orderProduct line = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("g-M8001", line.ChildOrderCode);
            Assert.Equal("BWB-1", line.Outercode);
            Assert.Equal("保温杯", line.Productname);
            Assert.Equal(2, line.Nums);
            Assert.Equal(12.45m, line.Price);
        }

        [Fact]
        public void UploadRemark_SendsTheSellersNoteToMengdian()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "M8001", IsCoverProperty = true }).IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            order.Orderremark = "送小礼品";

            Assert.True(ObjectGetter.GetService<IBatchEditSellerNoteService>().UploadRemark(order));

            JObject stored = JArray.Parse(_market.Read("mengdian", "orders")).OfType<JObject>().Single(o => (string)o["order_no"] == "M8001");
            Assert.Equal("送小礼品", (string)stored["order_flag_memo"]);
        }

        [Fact]
        public void Ship_SendsTheWaybillToMengdian_WhichMarksTheOrderShipped_AndNeedsASender()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "M8001", IsCoverProperty = true }).IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyList().First();
            order.Logisticscompanyid = company.Id;
            order.Logisticsno = "YT0001";
            Sys_shop shop = ToolServer.ShopData.GetShopById(_shopId);
            WMApiService api = new WMApiService(null);

            // the sender is the default delivery address, as the sender service gives it: none yet
            IChooseSalerService senders = ObjectGetter.GetService<IChooseSalerService>();
            Assert.Equal("缺少发货人信息，请先设置默认发货人信息", api.DealItem(shop, order, senders.GetDefaultAddress(), 1));
            _db.Insert(new Bill_deliveryAddress { Province = "浙江省", City = "杭州市", District = "余杭区", Streetaddress = "仓前街道1号", Deliveryname = "李四", Telephone = "0571-1234567", Isdefault = true });
            Bill_deliveryAddress sender = senders.GetDefaultAddress();
            Assert.Equal(string.Empty, api.DealItem(shop, order, sender, 1));

            JObject stored = JArray.Parse(_market.Read("mengdian", "orders")).OfType<JObject>().Single(o => (string)o["order_no"] == "M8001");
            Assert.Equal("1", (string)stored["delivery_status"]);
            Assert.Equal("YT0001", (string)stored["express_no"]);
            Assert.Equal(company.Name, (string)stored["carrier_name"]);
            // a second send of the same order is refused with the platform's message
            Assert.Contains("已发货", api.DealItem(shop, order, sender, 1));
        }

        public void Dispose()
        {
            _market.Dispose();
        }
    }
}
