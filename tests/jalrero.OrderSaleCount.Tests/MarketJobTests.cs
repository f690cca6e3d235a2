using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.OrderSaleCount.Tests
{
    /// <summary>
    /// The tool's batch ship and batch rating through its services as its registers join them in the shell's container, the shell's
    /// platform clients (Meilishuo for the ship, 1688 for the rating, as the services call them) answering from the marketplace stand-in;
    /// its print settings in the shell's user settings.
    /// </summary>
    public sealed class MarketJobTests : IDisposable
    {
        private readonly MarketSite _market = new MarketSite();
        private readonly string _ownDir = Path.Combine(Path.GetTempPath(), "salestatics-" + Guid.NewGuid().ToString("N"));
        private readonly Session _db;

        public MarketJobTests()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            typeof(ToolServer).GetField("_invokeLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Label());
            Directory.CreateDirectory(_ownDir);
            string own = Path.Combine(_ownDir, "nsdata.sdf");
            CommonData.Initial(new ToolView { Code = "SALESTATICS" }, "Data source=" + own);
            _db = new Session(DbTypeEnum.Sqlite, "Data Source=" + own);
            _db.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool", "SALESTATICS", "DB", "salestatics.sql"), Encoding.UTF8));
        }

        public void Dispose()
        {
            _market.Dispose();
            Directory.Delete(_ownDir, true);
        }

        private static int Shop(int sysId, string name, string token)
        {
            Sys_shop shop = new Sys_shop { Sysid = sysId, Name = name, Username = name, Authcode = RijndaelCrypt.EncryptTo(token), R2_expires_in = DateTime.Now.AddDays(7), OrderDeadLine = DateTime.Now.AddDays(30) };
            Session shellDb = new Session();
            shellDb.Insert(shop);
            return shellDb.GetFristEntityByWhere<Sys_shop>("name={0}", name).Id;
        }

        private Bill_order Order(int shopId, string code, int state)
        {
            _db.ExecuteNonQuery("insert into bill_order (shopid, ordercode, state, buyernick, logisticscompany, logisticscompanyid, logisticsno, appraisestate, isdelete) values ({0}, {1}, {2}, '买家', '圆通速递', 2, 'YT100', 0, 0)", shopId, code, state);
            return _db.GetFristEntityByWhere<Bill_order>("ordercode={0}", code);
        }

        /// <summary>
        /// 批量发货: the order is delivered on the marketplace (its state there turns to shipped) and marked shipped (2) here; an order the
        /// marketplace refuses (not waiting to ship there) fails with the tool's own message and stays as it was.
        /// </summary>
        [Fact]
        public void BatchShipDeliversTheOrderOnTheMarketplaceAndMarksItShipped_ARefusedOneFails()
        {
            int shopId = Shop(15, "美丽说一号", "L-TOKEN-1");
            _market.Put("meilishuo", "shops", "[{\"access_token\":\"L-TOKEN-1\",\"seller_id\":\"S1\",\"name\":\"美丽说一号\"}]");
            _market.Put("meilishuo", "orders", "[{\"seller_id\":\"S1\",\"orderId\":\"7001\",\"status\":\"2\"},{\"seller_id\":\"S1\",\"orderId\":\"7002\",\"status\":\"1\"}]");
            List<Bill_order> orders = new List<Bill_order> { Order(shopId, "7001", 1), Order(shopId, "7002", 1) };
            IBatchSendItemService service = ObjectGetter.GetService<IBatchSendItemService>();
            List<SendItemStateEntity> result = null;
            ManualResetEvent finished = new ManualResetEvent(false);
            service.SendItemFinished += states => { result = states; finished.Set(); };

            service.SendItem(orders);

            Assert.True(finished.WaitOne(20000));
            Assert.True(result[0].Success, result[0].Errors);
            Assert.Equal("3", (string)JArray.Parse(_market.Read("meilishuo", "orders"))[0]["status"]);
            Assert.Equal(2, _db.GetEntityByKey<Bill_order>(orders[0].Id).State);
            Assert.False(result[1].Success);
            Assert.Equal("发货失败", result[1].Errors);
            Assert.Equal(1, _db.GetEntityByKey<Bill_order>(orders[1].Id).State);
        }

        /// <summary>
        /// 批量评价: the finished order is rated on the marketplace with the level and text (quotes in it kept) and marked rated by the
        /// seller (2) here.
        /// </summary>
        [Theory]
        [InlineData("好买家")]
        [InlineData("好买家 \"五星\"")]
        public void BatchRatingRatesTheOrderOnTheMarketplaceAndMarksItRated(string content)
        {
            int shopId = Shop(7, "阿里一号", "ALI-TOKEN-1");
            _market.Put("ixvonex", "shops", "[{\"memberId\":\"阿里一号\",\"loginId\":\"阿里一号\",\"access_token\":\"ALI-TOKEN-1\"}]");
            _market.Put("ixvonex", "orders", "[{\"baseInfo\":{\"id\":\"9004\",\"sellerID\":\"阿里一号\",\"status\":\"success\"},\"orderRateInfo\":{\"sellerRateStatus\":\"5\"}}]");
            Bill_order order = Order(shopId, "9004", 3);
            IBatchTradeRateService service = ObjectGetter.GetService<IBatchTradeRateService>();
            List<TradeRateStateEntity> result = null;
            ManualResetEvent finished = new ManualResetEvent(false);
            service.TradeRateFinished += states => { result = states; finished.Set(); };

            service.TradeRate(new List<Bill_order> { order }, AppraiseLevelEnum.good, content);

            Assert.True(finished.WaitOne(20000));
            Assert.True(result.Single().Success, result.Single().Errors);
            JToken rate = JArray.Parse(_market.Read("ixvonex", "orders"))[0]["orderRateInfo"]["sellerRate"];
            Assert.Equal(content, (string)rate["content"]);
            Assert.Equal("3", (string)rate["starLevel"]);
            Assert.Equal(2, _db.GetEntityByKey<Bill_order>(order.Id).Appraisestate);
        }

        /// <summary>
        /// 发货单打印内容设置: the settings written through the presenter are kept in the shell's user settings and read back.
        /// </summary>
        [Fact]
        public void DeliveryNoteContentSettingsWrittenThroughThePresenterAreReadBack()
        {
            IPresenter.IDeleverBillSetCntPresenter presenter = ObjectGetter.GetPresenter<IPresenter.IDeleverBillSetCntPresenter>();
            LogisiticsBillPrintSettingDTO dto;
            Exception error;
            presenter.OnGetSettings(out dto, out error);
            Assert.Null(error);
            Assert.Equal("发货单", dto.titlecCntent);
            dto.titlecCntent = "小店发货单";
            dto.printCopies = "2";

            presenter.WritePrintCnt(dto);

            presenter.OnGetSettings(out dto, out error);
            Assert.Equal("小店发货单:2", dto.titlecCntent + ":" + dto.printCopies);
        }
    }
}
