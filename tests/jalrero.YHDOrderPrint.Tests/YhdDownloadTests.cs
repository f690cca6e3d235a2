using System;
using System.IO;
using System.Linq;
using jalrero.YHDOrderPrint.Common;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.DbEntity.ViewEntity;
using jalrero.YHDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tool's CommonData, the shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.YHDOrderPrint.Tests
{
    /// <summary>
    /// The order download through the service that the tool's registers join in the shell's container, over the tool database that
    /// CommonData.Initial makes with DB/yhdorder.sql, for a 1号店 shop of the shell, against the marketplace stand-in.
    /// </summary>
    public sealed class YhdDownloadTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "yhd-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();

        private class YhdToolView : ToolViewBase
        {
            public override void InitialTool(out System.Collections.Generic.IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        private static string Order(string code, string status, int minutesAgo, string applyCancel, string items)
        {
            string time = DateTime.Now.AddMinutes(-minutesAgo).ToString("yyyy-MM-dd HH:mm:ss");
            return "{\"merchantId\":\"M1\",\"orderDetail\":{\"orderCode\":\"" + code + "\",\"orderStatus\":\"" + status + "\",\"applyCancel\":" + applyCancel +
                   ",\"orderCreateTime\":\"" + time + "\",\"updateTime\":\"" + time + "\",\"productAmount\":39.8,\"realAmount\":34.8,\"orderDeliveryFee\":5," +
                   "\"goodReceiverName\":\"张三\",\"goodReceiverMoblie\":\"13800000000\",\"goodReceiverProvince\":\"浙江省\",\"goodReceiverCity\":\"杭州市\"," +
                   "\"goodReceiverCounty\":\"西湖区\",\"goodReceiverAddress\":\"浙江省杭州市西湖区文三路100号\"},\"orderItemList\":{\"orderItem\":[" + items + "]}}";
        }

        public YhdDownloadTests()
        {
            foreach (string dbFile in new[] { AppConfig.SqlServerCeDataSource, Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "toolboxdata.sdf") })
            {
                if (File.Exists(dbFile))
                {
                    File.Delete(dbFile);
                }
            }
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            Directory.CreateDirectory(_dir);
            CommonData.Initial(new YhdToolView { Code = "YHDORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            _market.Put("yhd", "shops", "[{\"sessionKey\":\"YHD-SESSION-1\",\"merchantId\":\"M1\",\"name\":\"一号小店\"}]");
            _market.Put("yhd", "products", "[{\"merchantId\":\"M1\",\"productId\":\"11\",\"productCode\":\"BWB-1\",\"prodImg\":\"1|http://img.example/a.jpg|0,2|http://img.example/b.jpg|1\",\"prodDetailUrl\":\"http://item.example/item/K11\"}]");
            string cup = "{\"id\":501,\"productId\":11,\"productCName\":\"保温杯\",\"orderItemPrice\":24.9,\"orderItemNum\":1,\"orderItemAmount\":24.9}";
            string lid = "{\"id\":502,\"productId\":12,\"productCName\":\"杯盖\",\"orderItemPrice\":7.45,\"orderItemNum\":2,\"orderItemAmount\":14.9}";
            _market.Put("yhd", "orders", "[" + Order("Y1001", "ORDER_WAIT_SEND", 30, "0", cup + "," + lid) + "," + Order("Y1002", "ORDER_WAIT_SEND", 20, "1", cup) + "," +
                                         Order("Y1003", "ORDER_FINISH", 10, "0", cup) + "," + Order("Y1004", "ORDER_WAIT_SEND", 60 * 24 * 3, "0", cup) + "]");
        }

        [Fact]
        public void DownloadByCreateTime_SavesTheOrdersOfTheAskedStatusInTheSpan_WithTheirItemsAndMappedState()
        {
            Sys_shop shop = new Sys_shop { Sysid = 10, Name = "一号小店", Authcode = RijndaelCrypt.EncryptTo("YHD-SESSION-1"), OrderDeadLine = DateTime.Now.AddDays(30) };
            Session shellDb = new Session();
            shellDb.Insert(shop);
            int shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "一号小店").Id;
            IDownloadBaseService download = ObjectGetter.GetService<IDownloadBaseService>();

            DownloadMessage message = download.Download(new OrderConditionEntity
            {
                ShopId = shopId,
                State = "ORDER_WAIT_SEND,",
                StartTime = DateTime.Now.AddDays(-1),
                EndTime = DateTime.Now,
                CreateOrUpdate = DbEntity.Enum.DownloadTypeEnum.CreateOrder.ToString()
            });

            Assert.True(message.IsOk, message.ErrorMessage);
            Session db = new Session(DbTypeEnum.SqLite, CommonData.ConnString);
            Bill_order[] orders = db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToArray();
            Assert.Equal(new[] { "Y1001", "Y1002" }, orders.Select(o => o.Ordercode).ToArray());
            Assert.Equal(1, orders[0].State);
            Assert.Equal(5, orders[1].State); // a cancel asked for and not done: 退款中
            Assert.Equal(0, orders[1].Refundstate);
            Assert.Equal(34.8m, orders[0].Payment);
            Assert.Equal(shopId, orders[0].Shopid);
            Assert.Equal("文三路100号", orders[0].Receiverstreetaddress);
            Bill_orderProduct[] items = db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", orders[0].Id).OrderBy(p => p.ChildOrderCode).ToArray();
            Assert.Equal(new[] { "保温杯", "杯盖" }, items.Select(p => p.Productname).ToArray());
            Assert.Equal(new[] { 1, 2 }, items.Select(p => p.Nums).ToArray());
            Assert.Equal("BWB-1", items[0].Outercode); // from the product search: its code, main image and item key
            Assert.Equal("http://img.example/b.jpg", items[0].Photo);
            Assert.Equal("K11", items[0].Productonlinekey);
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
