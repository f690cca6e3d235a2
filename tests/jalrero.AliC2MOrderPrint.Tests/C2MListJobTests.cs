using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.IService;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.AliC2MOrderPrint.Tests
{
    /// <summary>
    /// The jobs of the order list's buttons and menus after the download: prints, note, export, delete, rating, moving old orders; each through
    /// the tool's services and presenters as its registers give them.
    /// </summary>
    public sealed partial class C2MJobTests
    {
        /// <summary>
        /// A Grid++Report template of the order modules' folder (Tool/ORDERCOMMON/Report, where the print services load it by name) with the given fields.
        /// </summary>
        private static void WriteTemplate(string name, params string[] fields)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, name + ".grf"), "<Report><DetailGrid>" + string.Concat(fields.Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");
        }

        /// <summary>
        /// The one file that a print job added to the program folder's Print/.
        /// </summary>
        private static string PrintedBy(Action job)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(dir);
            string[] before = Directory.GetFiles(dir);
            job();
            return File.ReadAllText(Directory.GetFiles(dir).Except(before).Single());
        }

        /// <summary>
        /// The download dialog's 按订单编号下载: the shop's orders of the codes, whatever their state.
        /// </summary>
        private DownloadMessage DownloadByCodes(string codes)
        {
            return ObjectGetter.GetService<IDownloadOfOrderDetailService>().DownloadOrderDetail(new OrderConditionEntity { ShopId = _shopId, OrderCodes = codes, IsSearchByCode = true });
        }

        private Bill_order DownloadedWaitingOrder()
        {
            Assert.True(DownloadByModifyTime("waitsellersend").IsOk);
            return _db.GetEntityListByWhere<Bill_order>("1=1").Single();
        }

        [Fact]
        public void PrintExpressSlip_ThroughTheSingleService_WritesTheReceiverOfTheDownloadedOrder()
        {
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IService.ICaiNiaoPrintSetService).Assembly).Build(ObjectGetter.Container);
            Bill_order order = DownloadedWaitingOrder();
            order.Logisticsprinter = "打印机2";
            order.Logisticsprinttmpname = "圆通速递";
            WriteTemplate("圆通速递", "receiverName", "receiverAddress", "receiverMobile");
            var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };
            var template = new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { Id = 1, ShipTemplateName = "圆通速递", Width = 2300, Height = 1270 };
            string message = string.Empty;

            string text = PrintedBy(() => ObjectGetter.GetService<IOrdersPrintLogisticsSingleService>().LogisticsPrinted(orders, template, false, null, ref message));

            Assert.Contains("Printer: 打印机2", text);
            Assert.Contains("receiverName = 李四", text);
            Assert.Contains("体育西路1号", text);
            Assert.Contains("receiverMobile = 13900000000", text);
        }

        /// <summary>
        /// 打印发货单's service (its constructor, which part 130 lacks, makes the report and joins its record fetch).
        /// </summary>
        [Fact]
        public void PrintDeliveryNote_WritesTheDownloadedOrdersFields()
        {
            Bill_order order = DownloadedWaitingOrder();
            WriteTemplate("简洁发货单", "receiverName", "ordernos", "itemName", "shopName");
            var orders = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };

            string text = PrintedBy(() => ObjectGetter.GetService<IOrdersPrintDeliveryService>().DeliveryPrinted(orders, "打印机1", "简洁发货单"));

            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("receiverName = 李四", text);
            Assert.Contains("ordernos = 7001", text);
            Assert.Contains("itemName = 帆布包", text);
            Assert.Contains("shopName = 淘工厂一号", text);
        }

        /// <summary>
        /// 打印提货单: the chosen orders' goods on the 提货单 template, and the orders marked as having their pick list printed.
        /// </summary>
        [Fact]
        public void PrintPickList_WritesTheOrdersGoods_AndMarksTheOrders()
        {
            Bill_order order = DownloadedWaitingOrder();
            WriteTemplate("提货单", "itemName", "nums", "itemSkuCode");
            IPresenter.IBillOfLoadingPresenter pickList = ObjectGetter.GetPresenter<IPresenter.IBillOfLoadingPresenter>();
            IList<Bill_orderProduct> goods = ObjectGetter.GetService<IBillOfLoadingService>().GetBillProdect(new List<Bill_order> { order });

            string text = PrintedBy(() => pickList.Print(goods, "PrintToFile"));

            Assert.Contains("itemName = 帆布包", text);
            Assert.Contains("nums = 1", text);
            Assert.Contains("itemSkuCode = FBB-1", text);
            Assert.Equal(1, _db.GetEntityByKey<Bill_order>(order.Id).IsBillOfLoadingPrinted);
        }

        /// <summary>
        /// The seller note and its flag stay with the order here: the C2M channel has no memo call, so nothing goes to the platform, and the
        /// next download of the order brings the platform's remark back over the note.
        /// </summary>
        [Fact]
        public void SellerNote_IsSavedHereOnly_AndTheNextDownloadBringsThePlatformsRemarkBack()
        {
            Bill_order order = DownloadedWaitingOrder();
            IBatchEditSellerNoteService note = ObjectGetter.GetService<IBatchEditSellerNoteService>();
            Bill_order edited = note.GetBillOrders(new[] { order.Id }).Single();
            edited.Orderremark = "送小礼品";
            edited.Orderremarkflag = 1;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            note.UpdateFinished += () => finished.Set();

            note.Update(new List<Bill_order> { edited });

            Pump(finished);
            Bill_order saved = _db.GetEntityByKey<Bill_order>(order.Id);
            Assert.Equal("送小礼品", saved.Orderremark);
            Assert.Equal(1, saved.Orderremarkflag);
            Assert.Equal("工厂直发", (string)JArray.Parse(_market.Read("ixvonex", "c2morders")).Single(o => (string)o["baseInfo"]["id"] == "7001")["baseInfo"]["remark"]);

            Assert.True(DownloadByModifyTime("waitsellersend").IsOk);
            Assert.Equal("工厂直发", _db.GetEntityByKey<Bill_order>(order.Id).Orderremark);
        }

        /// <summary>
        /// 删除并导出订单: the chosen orders' fields by the export's names, then the orders and their goods are gone.
        /// </summary>
        [Fact]
        public void ExportAndDelete_GivesTheChosenOrdersFields_ThenRemovesTheOrders()
        {
            Bill_order order = DownloadedWaitingOrder();
            IPresenter.IExportOrderPresenter export = ObjectGetter.GetPresenter<IPresenter.IExportOrderPresenter>();
            export.ExportOrderIdList = new[] { order.Id };

            System.Data.DataRow row = export.GetExportOrderTable().Rows.Cast<System.Data.DataRow>().Single();
            export.DeleteOrder();

            Assert.Equal("7001", row["订单编号"]);
            Assert.Equal("广东省 广州市 天河区", row["收货人所在地区"]);
            Assert.StartsWith("帆布包", (string)row["商品名称"]);
            Assert.Empty(_db.GetEntityListByWhere<Bill_order>("1=1"));
            Assert.Empty(_db.GetEntityListByWhere<Bill_orderProduct>("1=1"));
        }

        /// <summary>
        /// 删除订单 removes the chosen orders with their goods and leaves the others.
        /// </summary>
        [Fact]
        public void Delete_RemovesTheChosenOrdersWithTheirGoods()
        {
            Assert.True(DownloadByCodes("7001;7002").IsOk);
            Bill_order first = _db.GetFristEntityByWhere<Bill_order>("ordercode={0}", "7001");

            ObjectGetter.GetService<IBatchDeleteOrderService>().Delete(new[] { first.Id });

            Assert.Equal(new[] { "7002" }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).ToArray());
            Assert.Empty(_db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", first.Id));
        }

        /// <summary>
        /// A finished C2M order stands unrated after its download, so the 待评价 list shows it; 批量评价 sends its rating through the shell's
        /// 1688 client, which carries no token for a C2M shop: the platform refuses it, the refusal is the order's failure and the order stays
        /// unrated.
        /// </summary>
        [Fact]
        public void Rating_OfAFinishedOrderInTheToBeRatedList_IsRefusedByThePlatformWithoutTheShopsToken_AndTheOrderStaysUnrated()
        {
            _market.Put("ixvonex", "c2morders", "[" + Order("7004", "success", 30) + "]");
            Assert.True(DownloadByModifyTime("success").IsOk);
            OrderListSearchConditionEntity search = new OrderListSearchConditionEntity { shopId = 0, orderState = 4, printState = -1, keyWord = "", orderTimeValue = -1, unite = -1, combinationSort = "0", shipCompanyId = -1 };
            Bill_order order = ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(search).billOrderList.Single();
            Assert.Equal("7004", order.Ordercode);
            IBatchTradeRateService rate = ObjectGetter.GetService<IBatchTradeRateService>();
            List<TradeRateStateEntity> result = null;
            System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
            rate.TradeRateFinished += states => { result = states; finished.Set(); };

            rate.TradeRate(rate.GetBillOrder(new[] { order.Id }), AppraiseLevelEnum.five, "好买家");

            Pump(finished);
            Assert.False(result.Single().Success);
            Assert.NotEmpty(result.Single().Errors);
            Assert.Equal(0, _db.GetEntityByKey<Bill_order>(order.Id).Appraisestate);
        }

        /// <summary>
        /// 子订单批量发货 ships a row's sub-orders (Buyercustom2) with its waybill and courier code; the C2M side sends the order to the buyer once
        /// all its sub-orders are sent.
        /// </summary>
        [Fact]
        public void SplitShip_SendsEachRowsSubOrderWithItsWaybill_AndThePlatformSendsTheOrderOnceAllAreSent()
        {
            JObject twoGoods = JObject.Parse(Order("7005", "waitsellersend", 30));
            JObject second = (JObject)twoGoods["productItems"][0].DeepClone();
            second["subItemID"] = "700502";
            second["skuID"] = "67";
            second["name"] = "卡套";
            ((JArray)twoGoods["productItems"]).Add(second);
            _market.Put("ixvonex", "c2morders", "[" + twoGoods.ToString() + "]");
            Assert.True(DownloadByModifyTime("waitsellersend").IsOk);
            int orderId = _db.GetEntityListByWhere<Bill_order>("1=1").Single().Id;
            Func<string, string, JToken> sendRow = (subOrder, waybill) =>
            {
                Bill_order row = _db.GetEntityByKey<Bill_order>(orderId);
                row.Buyercustom2 = subOrder;
                row.Logisticsno = waybill;
                row.Logisticscompanyid = 2;
                IBatchSendSubItemServer ship = ObjectGetter.GetService<IBatchSendSubItemServer>();
                List<SendItemStateEntity> result = null;
                System.Threading.ManualResetEvent finished = new System.Threading.ManualResetEvent(false);
                ship.SendItemFinished += states => { result = states; finished.Set(); };
                ship.SendItem(new List<Bill_order> { row });
                Pump(finished);
                Assert.True(result.Single().Success, result.Single().Errors);
                return JArray.Parse(_market.Read("ixvonex", "c2morders")).Single();
            };

            JToken afterFirst = sendRow("700501", "STO-A");
            Assert.Equal("waitsellersend", (string)afterFirst["baseInfo"]["status"]);
            Assert.Equal("STO-A", (string)afterFirst["productItems"][0]["mailNo"]);
            Assert.Null(afterFirst["productItems"][1]["mailNo"]);
            Assert.Equal("700501", (string)afterFirst["logistics"]["subItemIds"]);

            JToken afterSecond = sendRow("700502", "STO-B");
            Assert.Equal("waitbuyerreceive", (string)afterSecond["baseInfo"]["status"]);
            Assert.Equal("STO-B", (string)afterSecond["productItems"][1]["mailNo"]);
            Assert.Equal("STO", (string)afterSecond["logistics"]["cpCode"]);
        }

        /// <summary>
        /// 代销/微供发货人管理: a shop's agent sender (旺旺名称, name, mobile; kept as SynchState 2) is listed for its shop, found as a repeat of its
        /// 旺旺名称, and deleted.
        /// </summary>
        [Fact]
        public void AgentSender_IsListedForItsShop_FoundAsARepeat_AndDeleted()
        {
            IManageSpDeliveryInfoService agents = ObjectGetter.GetService<IManageSpDeliveryInfoService>();

            agents.Update(new Bill_deliveryAddress { Shopid = _shopId, Contact = "ww-agent", Deliveryname = "Li Agent", Mobile = "13700000000", SynchState = 2 });

            Bill_deliveryAddress agent = agents.GetDeliveryNameList(_shopId, "").Single();
            Assert.Equal("Li Agent", agent.Deliveryname);
            // false: the name is taken in that shop (the add dialog then answers 该旺旺名称已存在！)
            Assert.False(agents.CheckSpNameRepeat("ww-agent", _shopId));
            Assert.True(agents.CheckSpNameRepeat("ww-other", _shopId));
            agents.DeleteDeliveryInfo(agent.Contact, agent.SynchState, agent.Shopid);
            Assert.Empty(agents.GetDeliveryNameList(_shopId, ""));
        }

        /// <summary>
        /// 订单数据迁移: the sent orders older than the chosen age go into an Excel file of the chosen folder and leave the database.
        /// </summary>
        [Fact]
        public void MovingOldOrders_WritesTheSentOnesOlderThanTheAgeToTheFolder_AndRemovesThem()
        {
            Assert.True(DownloadByCodes("7001;7002").IsOk);
            Bill_order old = _db.GetFristEntityByWhere<Bill_order>("ordercode={0}", "7002");
            old.Tradetime = DateTime.Now.AddDays(-100);
            _db.UpdateByKey(old);
            string folder = Path.Combine(_dir, "moved");
            Directory.CreateDirectory(folder);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DataBackUpDate", "PDDDataBackUpOutTime", "60");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DataBackUpDate", "PDDDataBackUpPath", folder);

            string message = ObjectGetter.GetPresenter<IPresenter.IBackUpOrderDataPresenter>().BackUpOrderData();

            Assert.Equal(string.Empty, message);
            Assert.Contains("淘工厂订单迁移表(数量1)", Path.GetFileName(Directory.GetFiles(folder).Single()));
            Assert.Equal(new[] { "7001" }, _db.GetEntityListByWhere<Bill_order>("1=1").Select(o => o.Ordercode).ToArray());
        }
    }
}
