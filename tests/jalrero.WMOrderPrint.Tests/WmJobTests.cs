using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using Autofac.Builder;
using jalrero.WMOrderPrint.Common;
using jalrero.WMOrderPrint.DbEntity;
using jalrero.WMOrderPrint.DbEntity.ViewEntity;
using jalrero.WMOrderPrint.IDao;
using jalrero.WMOrderPrint.IService;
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

namespace jalrero.WMOrderPrint.Tests
{
    /// <summary>
    /// The tool's download job through its service as its registers join it in the shell's container, over the tool database that
    /// DB/wmorder.sql makes, for a Weimob shop of the shell (session W-SESSION-1), against the marketplace stand-in.
    /// </summary>
    public sealed class WmJobTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "wm-" + Guid.NewGuid().ToString("N"));
        private readonly MarketSite _market = new MarketSite();
        private readonly Session _db;
        private readonly int _shopId;

        private class WmToolView : ToolViewBase
        {
            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }
            public override void OpenTool() { }
            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }

        public WmJobTests()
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
            CommonData.Initial(new WmToolView { Code = "MENGDIANORDER" }, "Data Source=" + Path.Combine(_dir, "nsdata.db"));
            _db = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 28;
            shop.Name = "微盟一号";
            shop.Authcode = RijndaelCrypt.EncryptTo("W-SESSION-1");
            shop.R2_expires_in = DateTime.Now.AddDays(7);
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            _shopId = shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", "微盟一号").Id;
            _market.Put("weimob", "shops", "[{\"session\":\"W-SESSION-1\",\"seller_id\":\"S1\",\"name\":\"微盟一号\"},{\"session\":\"W-SESSION-2\",\"seller_id\":\"S2\",\"name\":\"别家\"}]");
            _market.Put("weimob", "orders", "[" + Order("S1", "W8001", "1", 30, "旺铺", "0") + "," + Order("S1", "W8002", "0", 20, "旺铺", "0") + "," + Order("S1", "W8003", "1", 60 * 24 * 3, "旺铺", "0") + ","
                + Order("S1", "W8004", "1", 10, "旺铺", "2") + "," + Order("S1", "W8005", "1", 10, "分销", "0") + "," + Order("S2", "W9001", "1", 10, "旺铺", "0") + "]");
        }

        private static string Order(string seller, string no, string payStatus, int minutesAgo, string source, string returnType)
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
        public void DownloadByCreateTime_SavesTheShopsOwnOrdersOfTheAskedPayStateInTheSpan_WithTheirGoodsAndReceiver()
        {
            DownloadMessage message = Download(new OrderConditionEntity { Pay_Status = "1", StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now, CreateOrUpdate = "create" });

            Assert.True(message.IsOk, message.ErrorMessage);
            // paid orders of this shop's own store (旺铺) in the last day: W8001 and W8004; W8002 is unpaid, W8003 older, W8005 a reseller's, W9001 another shop's
            IList<Bill_order> orders = _db.GetEntityListByWhere<Bill_order>("1=1").OrderBy(o => o.Ordercode).ToList();
            Assert.Equal(new[] { "W8001", "W8004" }, orders.Select(o => o.Ordercode).ToArray());
            Bill_order order = orders[0];
            Assert.Equal((int)OrderStateEnum.等待发货, order.State);
            Assert.Equal(29.9m, order.Payment);
            Assert.Equal(5m, order.Postfee);
            Assert.Equal("张三", order.Receivername);
            Assert.Equal("浙江省 杭州市 西湖区", order.Receiverdistrict);
            Assert.Equal("文三路100号", order.Receiverstreetaddress);
            Bill_orderProduct line = _db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id).Single();
            Assert.Equal("g-W8001", line.ChildOrderCode);
            Assert.Equal("BWB-1", line.Outercode);
            Assert.Equal(2, line.Nums);
            Assert.Equal(12.45m, line.Price);
            // a line that was refunded closes the order
            Assert.Equal((int)OrderStateEnum.交易关闭, orders[1].State);
        }

        [Fact]
        public void DownloadByOrderCode_SavesThatOrder_AndAnotherShopsNumberSavesNothing()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "W8002", IsCoverProperty = true }).IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            Assert.Equal((int)OrderStateEnum.等待付款, order.State);
            Assert.Single(_db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", order.Id));

            Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "W9001", IsCoverProperty = true });
            Assert.Single(_db.GetEntityListByWhere<Bill_order>("1=1"));
        }

        [Fact]
        public void ExportOrderTable_HasARowPerLineOfTheChosenOrders_InTheChosenFields()
        {
            Assert.True(Download(new OrderConditionEntity { IsSearchByCode = true, OrderCodes = "W8001", IsCoverProperty = true }).IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();

            System.Data.DataTable table = ObjectGetter.GetDao<IExportOrderDao>().GetExportOrderTable(new List<int> { order.Id });

            System.Data.DataRow row = table.Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal("W8001", row["订单编号"]);
            Assert.Equal("待发货", row["订单状态"]);
            Assert.Equal("保温杯", row["商品名称"]);
            Assert.Equal("2", row["数量"]);
            Assert.Equal("浙江省 杭州市 西湖区文三路100号", row["收货人详细地址"]);
        }

        public void Dispose()
        {
            _market.Dispose();
        }
    }
}
