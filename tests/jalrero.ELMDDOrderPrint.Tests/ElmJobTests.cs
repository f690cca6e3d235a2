using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using jalrero.ELMDDOrderPrint.Common;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.DbEntity.ViewEntity;
using jalrero.ELMDDOrderPrint.IPresenter;
using jalrero.ELMDDOrderPrint.IService;
using jalrero.ELMDDOrderPrint.Service;
using jalrero.ELMDDOrderPrint.View;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.ELMDDOrderPrint.Tests
{
    /// <summary>
    /// The tool's start and the jobs of its order list (its presenters and services as its registers join them in the shell's container,
    /// over the tables of DB/elmorder.sql): download, list, waybill, ship and sub-order ship, express check, short titles, pick list,
    /// export, abandon and recover; the ship call (ELMDDApiService) through the shell's Eleme client, against the marketplace stand-in.
    /// </summary>
    public sealed class ElmJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "elmorder-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private Session _db;
        private readonly Sys_shop _shop;

        private class ElmToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public ElmJobTests()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            string toolDb = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "nsdata.db");
            if (File.Exists(toolDb))
            {
                File.Delete(toolDb);
            }
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            string conn = "Data Source=" + Path.Combine(_dir, "nsdata.db");
            CommonData.Initial(new ElmToolView { Code = "ELMORDER" }, conn);
            _db = new Session(DbTypeEnum.Sqlite, conn);

            Session shellDb = new Session();
            shellDb.Insert(new Sys_shop { Sysid = 63, Name = "饿了么一店", Username = "ELM-STORE-1", Authcode = RijndaelCrypt.EncryptTo("ELM-TOKEN"), OrderDeadLine = DateTime.Now.AddDays(30) });
            _shop = shellDb.GetFristEntityByWhere<Sys_shop>("username={0}", "ELM-STORE-1");
            _market.Put("eleme", "apps", "[{\"source\":\"<ELM_APP_KEY>\"}]");
            _market.Put("eleme", "orders", "[" + Order("E1001") + "," + Order("E1002") + "]");
            _market.Put("eleme", "express", "[{\"ShopId\":\"ELM-STORE-1\",\"OrderId\":\"E1002\",\"ExpressId\":\"5\",\"ExpressName\":\"圆通速递\",\"ExpressNo\":\"YT900\",\"CreateTime\":\"2026-01-02 10:00:00\"}]");
        }

        private static string Order(string id, int products = 1)
        {
            return "{\"baidu_shop_id\":\"ELM-STORE-1\",\"order\":{\"order_id\":\"" + id + "\",\"status\":5,\"create_time\":\"1767000000\",\"total_fee\":3980,\"user_fee\":3980,\"send_fee\":500," +
                   "\"remark\":\"0\",\"pay_type\":2,\"ext\":{\"online_cancel_status\":0,\"part_refund_status\":0}},\"user\":{\"name\":\"张三\",\"phone\":\"13800000000\"," +
                   "\"address\":\"文三路1号\",\"province\":\"浙江省\",\"city\":\"杭州市\",\"district\":\"西湖区\"},\"shop\":{\"baidu_shop_id\":\"ELM-STORE-1\",\"id\":\"S1\",\"name\":\"一店\"}," +
                   "\"products\":[[" + string.Join(",", Enumerable.Range(1, products).Select(n => "{\"baidu_product_id\":\"P" + n + "\",\"upc\":\"U" + n + "\",\"custom_sku_id\":\"K" + n +
                   "\",\"product_name\":\"" + (n == 1 ? "感冒药" : "口罩") + "\",\"product_amount\":2,\"product_price\":1990,\"total_weight\":200,\"sub_biz_order_id\":\"" + id + "-" + n +
                   "\",\"product_subsidy\":{\"discount\":0}}")) + "]]}";
        }

        [Fact]
        public void DownloadByCode_SavesTheOrders_AndTakesTheShippedOnesFromTheVendorsRecord()
        {
            IDownloadBaseService download = ObjectGetter.GetServiceByName<IDownloadBaseService>("DownloadELMDD");

            DownloadMessage message = download.Download(new OrderConditionEntity { ShopId = _shop.Id, IsSearchByCode = true, OrderCodes = "E1001;E1002" });

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(2, message.SuceesTotal);
            Bill_order waiting = _db.GetEntityListByWhere<Bill_order>("orderCode={0}", "E1001").Single();
            Bill_order shipped = _db.GetEntityListByWhere<Bill_order>("orderCode={0}", "E1002").Single();
            Assert.Equal(1, waiting.State);
            Assert.Equal(39.8m, waiting.Payment);
            Assert.Equal(2, shipped.State);
            Assert.Equal("YT900", shipped.Logisticsno);
            Assert.Equal(2, _db.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", "E1001").Single().Nums);
        }

        [Fact]
        public void DownloadByCode_OfACodeThePlatformDoesNotHold_CountsItOnceAsFailed()
        {
            DownloadMessage message = ObjectGetter.GetServiceByName<IDownloadBaseService>("DownloadELMDD")
                .Download(new OrderConditionEntity { ShopId = _shop.Id, IsSearchByCode = true, OrderCodes = "E1001;E9999" });

            Assert.Equal(2, message.TotalResults);
            Assert.Equal(1, message.SuceesTotal);
        }

        [Fact]
        public void Ship_ReportsTheWaybillWithoutItsSuffix_AndTheStandInMarksTheOrderShipped()
        {
            Bill_order order = new Bill_order { Ordercode = "E1001", Logisticsno = "YT123-2", Logisticscompany = "系统-圆通速递" };

            string error = new ELMDDApiService(null).DealItem(_shop, order);

            Assert.Equal("", error);
            JObject sent = JArray.Parse(_market.Read("eleme", "orders")).OfType<JObject>().Single(o => (string)o["order"]["order_id"] == "E1001");
            Assert.Equal(9, (int)sent["order"]["status"]);
            Assert.Equal("YT123", (string)sent["delivery"]["DELIVERY_BILL_ID"]);
            Assert.Equal("YTO", (string)sent["delivery"]["DELIVERY_CORP_ID"]);
            Assert.Equal("圆通速递", (string)sent["delivery"]["DELIVERY_CORP_NAME"]);
        }

        [Fact]
        public void Ship_OfAnOrderThePlatformDoesNotHold_GivesItsError()
        {
            string error = new ELMDDApiService(null).DealItem(_shop, new Bill_order { Ordercode = "E9999", Logisticsno = "YT1", Logisticscompany = "中通快递" });

            Assert.Contains("E9999", error);
        }

        /// <summary>
        /// The given orders downloaded by their codes; their ids in the tool's database.
        /// </summary>
        private IList<int> Downloaded(params string[] codes)
        {
            DownloadMessage message = ObjectGetter.GetServiceByName<IDownloadBaseService>("DownloadELMDD").Download(new OrderConditionEntity { ShopId = _shop.Id, IsSearchByCode = true, OrderCodes = string.Join(";", codes) });
            Assert.True(message.IsOk, message.ErrorMessage);
            return codes.Select(code => Saved(code).Id).ToList();
        }

        private Bill_order Saved(string code)
        {
            return _db.GetEntityListByWhere<Bill_order>("orderCode={0}", code).Single();
        }

        private JObject AtThePlatform(string code)
        {
            return JArray.Parse(_market.Read("eleme", "orders")).OfType<JObject>().Single(o => (string)o["order"]["order_id"] == code);
        }

        /// <summary>
        /// Runs this thread's messages (the services report through ToolServer.InvokeLabel) until the condition holds.
        /// </summary>
        private static bool Pumped(Func<bool> done)
        {
            DateTime deadline = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < deadline)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            return DateTime.Now < deadline;
        }

        /// <summary>
        /// The tool opens as the shell opens it (the type deriving directly from ToolViewBase: ToolPresenter, its database DB/nsdata.db beside
        /// the tool, then the order list); the list's presenter lists the shop's downloaded orders by state and key word, and abandons and recovers them.
        /// </summary>
        [Fact]
        public void TheToolOpensOnItsOrderList_WhichListsTheOrdersByStateAndKeyWord_AndAbandonsAndRecoversThem()
        {
            ToolViewBase toolView = (ToolViewBase)Activator.CreateInstance(typeof(CommonData).Assembly.GetTypes().Single(t => t.BaseType == typeof(ToolViewBase)));
            toolView.Code = "ELMORDER";
            toolView.Caption = "饿了么订单";
            IList<ToolBaseDataTypeEnum> baseData;
            toolView.InitialTool(out baseData);
            toolView.OpenTool();

            Assert.IsType<OrderListView>(toolView.GetCurrentDisplayView());
            Assert.EndsWith("nsdata.db;Pooling=true;FailIfMissing=false", CommonData.ConnString);
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            IOrderListPresenter list = ObjectGetter.GetPresenter<IOrderListPresenter>();
            Assert.Contains(list.GetShop(), shop => shop.Value == _shop.Id.ToString());
            IList<int> ids = Downloaded("E1001", "E1002");
            Func<int, int, string, string[]> codes = (shopId, state, keyWord) => list.GetOrderList(shopId, state, keyWord).Select(o => o.Ordercode).OrderBy(c => c).ToArray();
            Assert.Equal(new[] { "E1001" }, codes(_shop.Id, (int)OrderStateEnum.等待发货, ""));
            Assert.Equal(new[] { "E1002" }, codes(0, (int)OrderStateEnum.等待确认收货, ""));
            Assert.Equal(new[] { "E1002" }, codes(0, -1, "1002"));
            Assert.Empty(codes(_shop.Id + 1, -1, ""));

            list.AbandonOrder(new[] { ids[0] });
            Assert.Equal(new[] { "E1002" }, codes(0, -1, ""));
            Assert.Equal(new[] { "E1001" }, codes(0, -2, ""));
            list.RecoveryOrder(new[] { ids[0] });
            Assert.Equal(new[] { "E1001", "E1002" }, codes(0, -1, ""));
        }

        /// <summary>
        /// 设置运单号 then 发货 (BatchSendItemService on its worker threads): the order is shipped here and at the platform with the courier's
        /// Eleme code, and the vendor's shipped-order record keeps its waybill.
        /// </summary>
        [Fact]
        public void SetWaybillThenShip_ShipsTheOrderHereAndAtThePlatform_AndTheVendorKeepsItsWaybill()
        {
            IList<int> ids = Downloaded("E1001");
            Assert.Equal(1, ObjectGetter.GetPresenter<IOrderListPresenter>().SetWaybill(ids, 3, "圆通速递", "YT123"));
            IBatchSendItemService ship = ObjectGetter.GetService<IBatchSendItemService>();
            List<SendItemStateEntity> result = null;
            ManualResetEvent finished = new ManualResetEvent(false);
            ship.SendItemFinished += states => { result = states; finished.Set(); };

            ship.SendItem(ship.GetNeedSendItemOrderList(ids));

            Assert.True(Pumped(() => finished.WaitOne(0)));
            Assert.True(result.Single().Success, result.Single().Errors);
            Assert.Equal(2, Saved("E1001").State);
            Assert.Equal(9, (int)AtThePlatform("E1001")["order"]["status"]);
            Assert.Equal("YTO", (string)AtThePlatform("E1001")["delivery"]["DELIVERY_CORP_ID"]);
            // the ship's record goes to the vendor once every worker is done
            Assert.True(Pumped(() => JArray.Parse(_market.Read("eleme", "express")).Any(e => (string)e["OrderId"] == "E1001" && (string)e["ExpressNo"] == "YT123")));
        }

        /// <summary>
        /// 拆单发货 (BatchProductSendItemService): the chosen sub-orders of an order go out with their waybill, and the order is shipped;
        /// the platform is not told (the tool's sub-order ship call sends nothing).
        /// </summary>
        [Fact]
        public void SubOrderShip_ShipsTheOrderOfTheSubOrders()
        {
            _market.Put("eleme", "orders", "[" + Order("E1003", 2) + "]");
            Downloaded("E1003");
            IBatchProductSendItemService ship = ObjectGetter.GetService<IBatchProductSendItemService>();
            IList<Bill_orderProduct> products = ship.GetOrderProduct("E1003");
            Assert.Equal(2, products.Count);
            foreach (Bill_orderProduct product in products)
            {
                product.logistics_code = "YT555";
                product.logistics_companyId = "3";
            }
            List<SendItemStateEntity> result = null;
            ManualResetEvent finished = new ManualResetEvent(false);
            ship.SendItemFinished += states => { result = states; finished.Set(); };

            ship.SendItem(products);

            Assert.True(Pumped(() => finished.WaitOne(0)));
            Assert.All(result, r => Assert.True(r.Success, r.Errors));
            Assert.Equal((int)EnumOrderState.已发货, Saved("E1003").State);
            Assert.Equal(5, (int)AtThePlatform("E1003")["order"]["status"]);
        }

        /// <summary>
        /// 虚假发货预防 (异常物流跟踪): the shipped orders' waybills are traced at the courier platform and the newest step is kept; a
        /// waiting order is not a shipped one and is not traced.
        /// </summary>
        [Fact]
        public void ExpressCheck_KeepsTheNewestStepOfTheShippedOrdersTrace()
        {
            _market.Put("kdniao", "traces", "[{\"LogisticCode\":\"YT900\",\"State\":\"2\",\"Traces\":[{\"Time\":\"2026-01-02 10:00:00\",\"Context\":\"已揽收\"},{\"Time\":\"2026-01-02 18:00:00\",\"Context\":\"到达杭州\"}]}]");
            IList<int> ids = Downloaded("E1001", "E1002");
            IOrderListPresenter list = ObjectGetter.GetPresenter<IOrderListPresenter>();

            Assert.Equal("共检测1个订单，1个查到物流信息", list.CheckExpress(ids, true));
            Assert.Equal("2026-01-02 18:00:00 到达杭州", Saved("E1002").ExpressMessage);
            Assert.StartsWith("请先选择需要检测物流的订单", list.CheckExpress(new[] { ids[0] }, false));
        }

        /// <summary>
        /// 商品简称: 更新商品 lists the downloaded products once each, and a short title set by product goes onto the orders' products.
        /// </summary>
        [Fact]
        public void ShortTitle_ListsTheDownloadedProducts_AndGoesOntoTheOrdersProducts()
        {
            Downloaded("E1001", "E1002");
            IManageShortTitlePresenter shortTitles = ObjectGetter.GetPresenter<IManageShortTitlePresenter>();
            shortTitles.UpdateItemShort(_shop.Id);
            Bill_itemShortName item = shortTitles.GetItemList("", "", _shop.Id, 1, 100).Single();
            Assert.Equal("感冒药", item.Itemname);

            item.itemMainShortName = "GMY";
            shortTitles.Update(item, "");

            Assert.All(_db.GetEntityListByWhere<Bill_orderProduct>("1=1"), p => Assert.Equal("GMY", p.Shorttitle));
        }

        /// <summary>
        /// 打印提货单: the chosen orders' products go to the pick-list template (Tool/ORDERCOMMON/Report/提货单.grf) and are printed.
        /// </summary>
        [Fact]
        public void PrintPickList_PrintsTheChosenOrdersProducts()
        {
            IList<int> ids = Downloaded("E1001");
            string report = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(report);
            File.WriteAllText(Path.Combine(report, "提货单.grf"), "<Report><DetailGrid><Field Name=\"itemName\" DBFieldName=\"itemName\"/><Field Name=\"nums\" DBFieldName=\"nums\"/></DetailGrid></Report>");
            string print = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(print);
            string[] before = Directory.GetFiles(print);

            ObjectGetter.GetPresenter<IOrderListPresenter>().PrintGoods(ids);

            string text = File.ReadAllText(Directory.GetFiles(print).Except(before).Single());
            Assert.Contains("itemName = 感冒药", text);
            Assert.Contains("nums = 2", text);
        }

        /// <summary>
        /// 导出订单 with 导出字段设置: the chosen orders are exported in the chosen fields, in their order.
        /// </summary>
        [Fact]
        public void Export_GivesTheChosenOrdersInTheChosenFields()
        {
            IList<int> ids = Downloaded("E1001", "E1002");
            IExportOrderService export = ObjectGetter.GetService<IExportOrderService>();
            IList<Bill_exportField> fields = export.GetAllExportField();
            export.SaveExportField(fields.Where(f => f.Fieldname != "订单编号" && f.Fieldname != "运单号").ToList(), fields.Where(f => f.Fieldname == "运单号" || f.Fieldname == "订单编号").ToList());

            System.Data.DataTable table = export.GetExportOrderTable(new[] { ids[1] }, true);

            Assert.Equal(new[] { "订单编号", "运单号" }, table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "E1002", "YT900" }, table.Rows.Cast<System.Data.DataRow>().Single().ItemArray);
        }

        /// <summary>
        /// 发货地址: a sender address is added and changed, one is made the default, and one is deleted.
        /// </summary>
        [Fact]
        public void SenderAddresses_AreAddedChangedMadeDefaultAndDeleted()
        {
            IManageDeleveryPresenter addresses = ObjectGetter.GetPresenter<IManageDeleveryPresenter>();
            addresses.Save(new Bill_deliveryAddress { Shopid = _shop.Id, Contact = "李四", Streetaddress = "文一路2号" });
            addresses.Save(new Bill_deliveryAddress { Shopid = _shop.Id, Contact = "王五", Streetaddress = "文二路3号" });
            Bill_deliveryAddress first = addresses.GetAddresses().Single(a => a.Contact == "李四");
            first.Mobile = "13900000000";
            addresses.Save(first);
            addresses.SetDefult(first.Id);
            addresses.Delete(addresses.GetAddresses().Single(a => a.Contact == "王五").Id);

            Bill_deliveryAddress kept = addresses.GetAddresses().Single();
            Assert.Equal("13900000000", kept.Mobile);
            Assert.True(kept.Isdefault);
        }

        public void Dispose()
        {
            _market.Dispose();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            try
            {
                Directory.Delete(_dir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
