using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ELVIVEL.Response;
using jalrero.PelvaRix.Common;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.IDao;
using jalrero.PelvaRix.IPresenter;
using jalrero.PelvaRix.IService;
using jalrero.PelvaRix.View;
using jalrero.PelvaRix.DbEntity.Enum;
using jalrero.PelvaRix.DbEntity.ViewEntity;
using Renrafen.Tests;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.PelvaRix.Tests
{
    /// <summary>
    /// The tool's jobs through its start, presenters, services and daos as its registers join them in the shell's container, over the tool
    /// database that its script makes (CommonData.Initial with DB/pelvarix.sql), for a GALLATOR store of the shell (poi POI-1), against the
    /// marketplace stand-in.
    /// </summary>
    public sealed class PelvaRixJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "pelvarix-" + Guid.NewGuid().ToString("N"));
        private readonly Session _db;
        private readonly MarketSite _market = new MarketSite();
        private readonly int _shopId;

        private class PelvaRixToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public PelvaRixJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            string conn = "Data Source=" + Path.Combine(_dir, "nsdata.db");
            _db = new Session(DbTypeEnum.Sqlite, conn);
            CommonData.Initial(new PelvaRixToolView { Code = "MTTHHORDER" }, conn);
            Session shellDb = new Session();
            shellDb.Insert(new Sys_shop { Sysid = 61, Name = "团好货一店", Username = "POI-1", Authcode = RijndaelCrypt.EncryptTo("TH-TOKEN"), R2_expires_in = DateTime.Now.AddDays(1) });
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("username={0}", "POI-1").Id;
            _market.Put("gallator", "shops", "[{\"poi_id\":\"POI-1\",\"poi_name\":\"一店\"},{\"poi_id\":\"POI-2\",\"poi_name\":\"二店\"}]");
        }

        private static string Order(string poi, string id, int status, long ctime, string extra = "")
        {
            return "{\"poi_id\":\"" + poi + "\",\"order_view_id\":\"" + id + "\",\"status\":" + status + ",\"ctime\":\"" + ctime + "\",\"total_price\":19.9," +
                "\"recipient_name\":\"王五\",\"recipient_phone\":\"13900000000\"," + extra +
                "\"product_list\":[{\"spu_id\":\"SP1\",\"spu_name\":\"水杯\",\"sku_id\":\"SK1\",\"sku_code\":\"SB-1\",\"product_count\":1,\"unit_price\":19.9}]}";
        }

        private static long Now
        {
            get { return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds; }
        }

        /// <summary>
        /// Downloads the stand-in's orders of the store (paid 2 and shipped 3 of the last day) through the list presenter, as 下载订单 does.
        /// </summary>
        private IOrderListPresenter Download(params string[] orders)
        {
            _market.Put("gallator", "orders", "[" + string.Join(",", orders) + "]");
            IOrderListPresenter presenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
            DownloadMessage message = presenter.DownloadOrder(new OrderConditionEntity
            {
                ShopId = _shopId, CreateOrUpdate = DownloadTypeEnum.Create.ToString(), State = "2;3", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now.AddMinutes(1)
            });
            Assert.True(message.IsOk, message.ErrorMessage);
            return presenter;
        }

        private static OrderListSearchConditionEntity Condition(int orderState, string keyWord = "", string infoName = "-1")
        {
            return new OrderListSearchConditionEntity { orderState = orderState, printState = -1, orderTimeValue = -1, keyWord = keyWord, infoName = infoName, combinationSort = "-1", shipCompanyId = -1, pageNum = 1 };
        }

        private static string[] Codes(IOrderListPresenter presenter, OrderListSearchConditionEntity condition)
        {
            int pages, count;
            IList<Bill_order> orders = presenter.SearchColumnsAndData(condition, out pages, out count).billOrderList;
            Assert.Equal(orders.Count, count);
            return orders.Select(o => o.Ordercode).OrderBy(c => c).ToArray();
        }

        private Bill_order Stored(string code)
        {
            return _db.GetFristEntityByWhere<Bill_order>("orderCode={0}", code);
        }

        [Fact]
        public void SaveOrderDetail_SavesAPaidOrderAsUnshipped_WithItsGoods()
        {
            orderData paid = new orderData
            {
                OrderViewId = "TH5001", Status = 2, Ctime = "1700000000", TotalPrice = 39.8m, RecipientName = "李四", RecipientPhone = "13900000000",
                Province = "浙江省", City = "杭州市", Town = "西湖区", Detail_address = "文三路1号",
                product_list = new List<productData> { new productData { SpuId = "SP1", SpuName = "水杯", SkuId = "SK1", SkuCode = "SB-1", ProductCount = 2, UnitPrice = 19.9m } }
            };

            bool saved = ObjectGetter.GetDao<IDownloadOfGALLATORDetailDao>().SaveOrderDetail(new List<orderData> { paid }, new Sys_shop { Id = 7 });

            Assert.True(saved);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("orderCode={0}", "TH5001").Single();
            Assert.Equal(1, order.State);
            Assert.Equal(39.8m, order.Payment);
            Bill_orderProduct product = _db.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", "TH5001").Single();
            Assert.Equal(2, product.Nums);
            Assert.Equal(39.8m, product.Totalprice);
        }

        /// <summary>
        /// A paid order whose receiver has a province and city but no district is still saved.
        /// </summary>
        [Fact]
        public void SaveOrderDetail_SavesAnOrderWithNoDistrict()
        {
            orderData paid = new orderData
            {
                OrderViewId = "TH5002", Status = 2, Ctime = "1700000000", TotalPrice = 19.9m, RecipientName = "李四", RecipientPhone = "13900000000",
                Province = "浙江省", City = "杭州市", Detail_address = "文三路1号",
                product_list = new List<productData> { new productData { SpuId = "SP1", SpuName = "水杯", SkuId = "SK1", SkuCode = "SB-1", ProductCount = 1, UnitPrice = 19.9m } }
            };

            Assert.True(ObjectGetter.GetDao<IDownloadOfGALLATORDetailDao>().SaveOrderDetail(new List<orderData> { paid }, new Sys_shop { Id = 7 }));
            Assert.Single(_db.GetEntityListByWhere<Bill_order>("orderCode={0}", "TH5002"));
        }

        /// <summary>
        /// The tab of completed orders (4, HaveToWriteGoodsList: state 3) counts the orders it lists.
        /// </summary>
        [Fact]
        public void TheCompletedTabCountsTheOrdersItLists()
        {
            orderData done = new orderData
            {
                OrderViewId = "TH5003", Status = 4, Ctime = "1700000000", TotalPrice = 19.9m, RecipientName = "李四", RecipientPhone = "13900000000",
                Province = "浙江省", City = "杭州市", Town = "西湖区", Detail_address = "文三路1号",
                product_list = new List<productData> { new productData { SpuId = "SP1", SpuName = "水杯", SkuId = "SK1", SkuCode = "SB-1", ProductCount = 1, UnitPrice = 19.9m } }
            };
            Assert.True(ObjectGetter.GetDao<IDownloadOfGALLATORDetailDao>().SaveOrderDetail(new List<orderData> { done }, new Sys_shop { Id = _shopId }));

            Assert.Equal(new[] { "TH5003" }, Codes(ObjectGetter.GetPresenter<IOrderListPresenter>(), Condition(4)));
        }

        /// <summary>
        /// The download by creation time (its registered download service through the shell's GALLATOR client) against the marketplace stand-in:
        /// the store's orders of the states asked for, over two pages of the platform's list, are saved; others are not.
        /// </summary>
        [Fact]
        public void DownloadByCreateTime_SavesTheStoresOrdersOfTheAskedStates_OverEveryPage()
        {
            List<string> orders = Enumerable.Range(1, 22).Select(i => Order("POI-1", (7000 + i).ToString(), i % 2 == 0 ? 2 : 3, Now - 600)).ToList();
            orders.Add(Order("POI-1", "7100", 7, Now - 600));
            orders.Add(Order("POI-1", "7101", 2, Now - 40 * 86400));
            orders.Add(Order("POI-2", "7200", 2, Now - 600));
            _market.Put("gallator", "orders", "[" + string.Join(",", orders) + "]");
            IDownloadBaseService download = ObjectGetter.GetServiceByName<IDownloadBaseService>(DownloadOrderSysTypeEnum.DownloadOfGALLATOROrderDetailService.ToString());

            DownloadMessage message = download.Download(new OrderConditionEntity
            {
                ShopId = _shopId, CreateOrUpdate = DownloadTypeEnum.Create.ToString(), State = "2;3", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now.AddMinutes(1)
            });

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal(22, message.SuceesTotal);
            IList<Bill_order> saved = _db.GetEntityListByWhere<Bill_order>("shopId={0}", _shopId);
            Assert.Equal(Enumerable.Range(7001, 22).Select(i => i.ToString()), saved.Select(o => o.Ordercode).OrderBy(c => c));
            Assert.Equal(2, saved.Single(o => o.Ordercode == "7001").State);
            Assert.Equal(1, saved.Single(o => o.Ordercode == "7002").State);
        }

        /// <summary>
        /// The tool opens as the shell opens it (the type that derives directly from ToolViewBase, initialised and opened: its database in its
        /// folder's DB/) on its order list view, whose presenter gives the GALLATOR stores and, after a download, lists the store's orders.
        /// </summary>
        [Fact]
        public void TheToolOpensOnItsOrderList_WhoseDownloadBringsTheStoresOrdersIntoIt()
        {
            string toolDb = Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.db");
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(toolDb);
            Type start = typeof(CommonData).Assembly.GetTypes().First(t => t.BaseType == typeof(ToolViewBase));
            ToolViewBase toolView = (ToolViewBase)Activator.CreateInstance(start);
            toolView.Code = "MTTHHORDER";
            toolView.Caption = "美团团好货订单";
            IList<ToolBaseDataTypeEnum> baseData;
            toolView.InitialTool(out baseData);
            toolView.OpenTool();

            Assert.IsType<OrderListView>(toolView.GetCurrentDisplayView());
            Assert.Equal(toolDb, new System.Data.SQLite.SQLiteConnectionStringBuilder(CommonData.ConnString).DataSource);
            IOrderListPresenter presenter = Download(Order("POI-1", "8001", 2, Now - 600), Order("POI-1", "8002", 3, Now - 600));
            Assert.Contains(presenter.GetShop(), shop => shop.Value == _shopId.ToString());
            Assert.Equal(new[] { "8001", "8002" }, Codes(presenter, Condition((int)jalrero.Common.CommonOperationFactory.Globals.OrderState.AllOrder)));
        }

        /// <summary>
        /// The opened tool's list (查询) masks only the middle of a receiver's phone, also where those digits begin or end it.
        /// </summary>
        [Fact]
        public void TheListMasksOnlyTheMiddleOfTheReceiversPhone()
        {
            ToolViewBase toolView = (ToolViewBase)Activator.CreateInstance(typeof(CommonData).Assembly.GetTypes().First(t => t.BaseType == typeof(ToolViewBase)));
            toolView.Code = "MTTHHORDER";
            IList<ToolBaseDataTypeEnum> baseData;
            toolView.InitialTool(out baseData);
            toolView.OpenTool();
            Download(Order("POI-1", "8001", 2, Now - 600).Replace("13900000000", "13901390139"));
            OrderListView view = (OrderListView)toolView.GetCurrentDisplayView();

            typeof(OrderListView).GetMethod("SearchData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(view, new object[] { 1 });

            System.Windows.Forms.DataGridView grid = (System.Windows.Forms.DataGridView)typeof(OrderListView).GetField("dgvOrderList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view);
            Assert.Equal("王*|1390***0139", grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Select(r => r.Cells["收货人"].Value + "|" + r.Cells["手机"].Value).Single());
        }

        /// <summary>
        /// The list's conditions as the tool's dao reads them: its tab 0 (待发货) lists the paid orders (state 1) and 2 the shipped, a keyword
        /// with a comma lists those order codes, a keyword for the receiver field only that receiver, the memo filter only orders with a
        /// seller note; 查询 pages by the page size of the user config.
        /// </summary>
        [Fact]
        public void TheListShowsTheOrdersOfItsConditions()
        {
            IOrderListPresenter presenter = Download(Order("POI-1", "8001", 2, Now - 600), Order("POI-1", "8002", 3, Now - 600),
                Order("POI-1", "8003", 2, Now - 600).Replace("王五", "赵六"));
            Bill_order noted = presenter.GetBillOrderById(Stored("8003").Id);
            noted.Orderremark = "加急";
            Assert.True(presenter.SaveOrderDetail(noted));

            Assert.Equal(new[] { "8001", "8003" }, Codes(presenter, Condition(0)));
            Assert.Equal(new[] { "8002" }, Codes(presenter, Condition(2)));
            Assert.Equal(new[] { "8001", "8002" }, Codes(presenter, Condition(-1, "8001,8002")));
            Assert.Equal(new[] { "8003" }, Codes(presenter, Condition(-1, "赵六", "Receiver")));
            OrderListSearchConditionEntity withNote = Condition(-1);
            withNote.unite = (int)jalrero.Common.CommonOperationFactory.Globals.UniteState.HaveSellMemo;
            Assert.Equal(new[] { "8003" }, Codes(presenter, withNote));

            ToolServer.ConfigData.SetUserConfig("AppConfig", "GALLATORPage", "GALLATORPageCount", "2");
            int pages, count;
            OrderListSearchConditionEntity second = Condition(-1);
            second.pageNum = 2;
            Assert.Single(presenter.SearchColumnsAndData(second, out pages, out count).billOrderList);
            Assert.Equal(2, pages);
            Assert.Equal(3, count);
        }

        /// <summary>
        /// 保存备注: the seller note and flag of the stored order are saved; its receiver stays as it was stored.
        /// </summary>
        [Fact]
        public void TheNoteAndFlagAreSaved()
        {
            IOrderListPresenter presenter = Download(Order("POI-1", "8001", 2, Now - 600));
            Bill_order order = presenter.GetBillOrderById(Stored("8001").Id);
            order.Orderremark = "周末发";
            order.Orderremarkflag = (int)RemarkColorEnum.Red;

            Assert.True(presenter.SaveOrderDetail(order));

            Bill_order saved = Stored("8001");
            Assert.Equal("周末发", saved.Orderremark);
            Assert.Equal(1, saved.Orderremarkflag);
            Assert.Equal("王五", saved.Receivername);
        }

        /// <summary>
        /// 查看收货人 (the view's GetDecryptMsg): the masked receiver of an order comes back decrypted by the platform, name, phone and
        /// address; a cipher text that the platform does not hold for the order comes back as the dao's message naming the order.
        /// </summary>
        [Fact]
        public void TheMaskedReceiverIsDecrypted_AndACipherThePlatformRefusesIsNamed()
        {
            Func<string, string> cipher = plain => Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(plain));
            string masked = "\"encrypt_recipient_name\":\"" + cipher("王五") + "\",\"encrypt_recipient_phone\":\"" + cipher("13900000000") + "\"," +
                "\"encrypt_detail_address\":\"" + cipher("文三路1号") + "\",\"province\":\"浙江省\",\"city\":\"杭州市\",\"town\":\"西湖区\",\"detail_address\":\"文***号\",";
            IOrderListPresenter presenter = Download(Order("POI-1", "8001", 2, Now - 600, masked).Replace("王五", "王*").Replace("13900000000", "139****0000"));
            Bill_order order = Stored("8001");
            Assert.Equal("139****0000", order.Receivermobile);
            string error = string.Empty;

            Assert.True(presenter.GetOrderListDecrypt(order, ref error), error);
            Assert.Equal("王五", order.Receivername);
            Assert.Equal("13900000000", order.Receivermobile);
            Assert.Equal("文三路1号", order.Receiverstreetaddress);

            Bill_order wrong = Stored("8001");
            wrong.EncryptReceiverName = cipher("李四");
            Assert.False(presenter.GetOrderListDecrypt(wrong, ref error));
            Assert.Equal("订单编号：8001,", error);
        }

        /// <summary>
        /// 发货: a paid order ships with the chosen courier's code and the waybill: the stand-in marks it shipped and keeps them, the tool's
        /// order is shipped (state 2) with them; an order the platform refuses (already shipped) comes back failed with its message, unchanged.
        /// </summary>
        [Fact]
        public void ShippingSendsTheCourierAndWaybill_AndARefusedOrderStaysAsItWas()
        {
            IOrderListPresenter presenter = Download(Order("POI-1", "8001", 2, Now - 600), Order("POI-1", "8002", 3, Now - 600));
            Assert.Contains(presenter.GetAllExpressCompany(), c => c.Value == "3" && c.Name.Contains("圆通"));
            IList<Bill_order> orders = new[] { Stored("8001"), Stored("8002") };
            foreach (Bill_order o in orders)
            {
                o.Logisticscompanyid = 3;
                o.Logisticscompany = "圆通速递";
                o.Logisticsno = "YT" + o.Ordercode;
            }

            List<SendItemStateEntity> states = presenter.SendItem(orders);

            Assert.True(states[0].Success, states[0].Errors);
            Assert.False(states[1].Success);
            Assert.Contains("8002", states[1].Errors);
            Newtonsoft.Json.Linq.JObject shipped = Newtonsoft.Json.Linq.JArray.Parse(_market.Read("gallator", "orders")).OfType<Newtonsoft.Json.Linq.JObject>().First(o => (string)o["order_view_id"] == "8001");
            Assert.Equal("3", (string)shipped["status"]);
            Assert.Equal("YTO", (string)shipped["express_info_list"][0]["expressCode"]);
            Assert.Equal("YT8001", (string)shipped["express_info_list"][0]["expressNo"]);
            Bill_order local = Stored("8001");
            Assert.Equal(2, local.State);
            Assert.Equal("YT8001", local.Logisticsno);
            Assert.Equal(3, local.Logisticscompanyid);
            Assert.True(string.IsNullOrEmpty(Stored("8002").Logisticsno));
        }

        /// <summary>
        /// 导出订单: the chosen orders' goods lines with the export fields as columns in their order; a field the export-field dialog hides
        /// is left out and the chosen ones follow the order it saved.
        /// </summary>
        [Fact]
        public void ExportGivesTheChosenFieldsOfTheOrders_InTheSavedOrder()
        {
            Download(Order("POI-1", "8001", 2, Now - 600), Order("POI-1", "8002", 2, Now - 600));
            IExportOrderPresenter presenter = ObjectGetter.GetPresenter<IExportOrderPresenter>();
            presenter.ExportOrderIdList = new List<int> { Stored("8002").Id };
            System.Data.DataTable table = presenter.GetExportOrderTable();
            Assert.Equal("订单编号", table.Columns[0].ColumnName);
            Assert.Equal("8002", table.Rows.Cast<System.Data.DataRow>().Single()["订单编号"]);
            Assert.Equal("水杯", table.Rows[0]["商品名称"]);
            Assert.Equal("团好货一店", table.Rows[0]["店铺名称"]);

            IList<Bill_exportField> fields = ObjectGetter.GetService<IExportOrderService>().GetAllExportField();
            presenter.SaveExportField(fields.Where(f => f.Fieldname != "商品名称" && f.Fieldname != "订单编号").ToList(),
                new[] { fields.Single(f => f.Fieldname == "商品名称"), fields.Single(f => f.Fieldname == "订单编号") }.ToList());
            table = presenter.GetExportOrderTable();
            Assert.Equal(new[] { "商品名称", "订单编号" }, table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName).ToArray());
        }

        /// <summary>
        /// 删除订单 moves the chosen orders out of their tab into 已作废订单 (tab 5); 恢复订单 brings them back.
        /// </summary>
        [Fact]
        public void DeletedOrdersGoToTheAbandonedTab_AndARestoreBringsThemBack()
        {
            IOrderListPresenter presenter = Download(Order("POI-1", "8001", 2, Now - 600), Order("POI-1", "8002", 2, Now - 600));
            presenter.AbandonOrder(new List<int> { Stored("8001").Id });
            Assert.Equal(new[] { "8002" }, Codes(presenter, Condition(0)));
            Assert.Equal(new[] { "8001" }, Codes(presenter, Condition(5)));

            presenter.RecoveryOrder(new List<int> { Stored("8001").Id });
            Assert.Equal(new[] { "8001", "8002" }, Codes(presenter, Condition(0)));
            Assert.Empty(Codes(presenter, Condition(5)));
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
