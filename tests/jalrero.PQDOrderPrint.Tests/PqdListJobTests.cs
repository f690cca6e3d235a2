using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using jalrero.PQDOrderPrint.Common;
using jalrero.PQDOrderPrint.DbEntity;
using jalrero.PQDOrderPrint.DbEntity.ViewEntity;
using jalrero.PQDOrderPrint.IPresenter;
using jalrero.PQDOrderPrint.IService;
using jalrero.PQDOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.PQDOrderPrint.Tests
{
    /// <summary>
    /// The jobs of the order list and its dialogs, through the presenters and services that they call, on the store's downloaded orders
    /// (P8001 and P8003 waiting, for the same receiver; P8002 shipped).
    /// </summary>
    public sealed partial class PqdJobTests
    {
        private void DownloadAll()
        {
            DownloadMessage message = ObjectGetter.GetService<IDownloadBaseService>().GetOrderTotalResults(new OrderConditionEntity { ShopId = _shopId, StartTime = DateTime.Now.AddDays(-5), EndTime = DateTime.Now, CreateOrUpdate = "Create", IsCoverProperty = true });
            Assert.True(message.IsOk, message.ErrorMessage);
        }

        private Bill_order Stored(string orderCode)
        {
            return _db.GetFristEntityByWhere<Bill_order>("ordercode={0}", orderCode);
        }

        private string[] Listed(OrderListSearchConditionEntity search, bool sorted = true)
        {
            search.shopId = _shopId;
            search.combinationSort = search.combinationSort ?? "0";
            search.pageNum = 1;
            IEnumerable<string> codes = ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(search).billOrderList.Select(o => o.Ordercode);
            return (sorted ? codes.OrderBy(c => c) : codes).ToArray();
        }

        private static void WriteTemplate(string name, params string[] fields)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, name + ".grf"), "<Report><DetailGrid>" + string.Concat(fields.Select(f => "<Field Name=\"" + f + "\" DBFieldName=\"" + f + "\"/>")) + "</DetailGrid></Report>");
        }

        /// <summary>
        /// The one file that a print job added to the program folder's Print/.
        /// </summary>
        private static string PrintedBy(Func<string> job)
        {
            string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Print");
            Directory.CreateDirectory(dir);
            string[] before = Directory.GetFiles(dir);
            Assert.Equal(string.Empty, job());
            return File.ReadAllText(Directory.GetFiles(dir).Except(before).Single());
        }

        private int AddSender(string contact)
        {
            _db.Insert(new Bill_deliveryAddress { Contact = contact, Mobile = "13911112222", Province = "浙江省", City = "杭州市", District = "滨江区", Streetaddress = "江南大道1号", Isdefault = true, Modifytime = DateTime.Now });
            return _db.GetFristEntityByWhere<Bill_deliveryAddress>("contact={0}", contact).Id;
        }

        private static IOrdersPrintPresenter Print
        {
            get { return ObjectGetter.GetPresenter<IOrdersPrintPresenter>(); }
        }

        /// <summary>
        /// 打开工具: ToolView's presenter opens the order list presenter, which shows the tool's main view in the tool's tab.
        /// </summary>
        [Fact]
        public void OpeningTheToolShowsItsOrderListView()
        {
            DownloadAll();

            ObjectGetter.GetPresenter<IToolPresenter>().OnOpenTool();

            Assert.IsType<OrderListView>(_toolView.GetCurrentDisplayView());
        }

        /// <summary>
        /// 查询: the state box (waiting, shipped, all, abandoned), the keyword, the print state and the merge filter (waiting orders of the same
        /// receiver, name, mobile and address) choose the listed orders; the waiting list shows its saved columns.
        /// </summary>
        [Fact]
        public void ListShowsTheOrdersOfTheChosenConditions()
        {
            DownloadAll();
            ObjectGetter.GetService<IOrderListService>().AbandonOrder(new List<int> { Stored("P8002").Id }, true);
            ObjectGetter.GetService<IOrderListService>().SetLogistiscOrDeliveryPrintState(new List<int> { Stored("P8003").Id }, true, true);

            Assert.Equal(new[] { "P8001", "P8003" }, Listed(new OrderListSearchConditionEntity { orderState = 1, printState = -1, orderTimeValue = -1 }));
            Assert.Empty(Listed(new OrderListSearchConditionEntity { orderState = 2, printState = -1, orderTimeValue = -1 }));
            Assert.Equal(new[] { "P8002" }, Listed(new OrderListSearchConditionEntity { orderState = OrderStateGetter.AbandonState, printState = -1, orderTimeValue = -1 }));
            Assert.Equal(new[] { "P8001", "P8002", "P8003" }, Listed(new OrderListSearchConditionEntity { orderState = -1, printState = -1, orderTimeValue = -1 }));
            Assert.Equal(new[] { "P8003" }, Listed(new OrderListSearchConditionEntity { orderState = -1, printState = 1, orderTimeValue = -1 }));
            Assert.Equal(new[] { "P8001", "P8002" }, Listed(new OrderListSearchConditionEntity { orderState = -1, printState = -1, orderTimeValue = 1 }));
            Assert.Equal(new[] { "P8001", "P8003" }, Listed(new OrderListSearchConditionEntity { orderState = -1, printState = -1, orderTimeValue = -1, keyWord = "P8001,P8003" }));
            Assert.Equal(new[] { "P8001", "P8003" }, Listed(new OrderListSearchConditionEntity { orderState = 1, printState = -1, orderTimeValue = -1, unite = 1 }));
            Assert.Empty(Listed(new OrderListSearchConditionEntity { orderState = 1, printState = -1, orderTimeValue = -1, unite = 4 }));
            Assert.Contains(ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(new OrderListSearchConditionEntity { orderState = 1, printState = -1, orderTimeValue = -1, pageNum = 1 }).billGridColumnList,
                c => c.Columncode == "orderRemark");
        }

        /// <summary>
        /// 排序: the columns and direction that part 072's sort setting saves (its own setting names) order the list, before the sort box.
        /// </summary>
        [Fact]
        public void SortSettingOrdersTheListBySavedColumns()
        {
            DownloadAll();
            IBillOrderSortSettingService sort = ObjectGetter.GetService<IBillOrderSortSettingService>();
            OrderListSearchConditionEntity all = new OrderListSearchConditionEntity { orderState = -1, printState = -1, orderTimeValue = -1 };

            sort.SaveColumns("orderCode,", "DESC");
            Assert.Equal(new[] { "P8003", "P8002", "P8001" }, Listed(all, false));
            Assert.Equal("订单编号", sort.GetSortColumn()["orderCode"]);

            sort.SaveColumns("orderCode,", "ASC");
            Assert.Equal(new[] { "P8001", "P8002", "P8003" }, Listed(all, false));
            sort.SaveColumns("", "");
        }

        /// <summary>
        /// 列表显示设置: the columns saved for a list (its last, then its first) are the ones the list of that state then shows, in that order.
        /// </summary>
        [Fact]
        public void ColumnSettingsChooseTheColumnsTheListShows()
        {
            IColumnShowsSetPresenter columns = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>();
            IList<Bill_gridColumn> shown;
            columns.GetColumns("DFH", out shown);
            List<Bill_gridColumn> chosen = new[] { shown.Last(), shown.First() }
                .Select((c, i) => new Bill_gridColumn { Gridcode = "DFH", Gridname = c.Gridname, Columncode = c.Columncode, Columnname = c.Columnname, Sortindex = i }).ToList();

            columns.Save(chosen, "DFH");

            Assert.Equal(chosen.Select(c => c.Columncode).ToArray(), ObjectGetter.GetService<IOrderListService>()
                .GetOrderListColumnAndData(new OrderListSearchConditionEntity { orderState = 1, printState = -1, orderTimeValue = -1, pageNum = 1 }).billGridColumnList.Select(c => c.Columncode).ToArray());
        }

        /// <summary>
        /// 卖家备注: the note and flag are kept with the orders (the Pinquduo client has no note call); 追加 appends to the old note after ';'.
        /// </summary>
        [Fact]
        public void SellerNoteIsKeptOrAppendedWithItsFlag()
        {
            DownloadAll();
            IBatchEditPresenter edit = ObjectGetter.GetPresenter<IBatchEditPresenter>();

            edit.SaveSellerNote(new List<Bill_order> { Stored("P8001") }, "先发", 1, false);
            edit.SaveSellerNote(new List<Bill_order> { Stored("P8001") }, "送赠品", 3, true);

            Assert.Equal("先发;送赠品", Stored("P8001").Orderremark);
            Assert.Equal(3, Stored("P8001").Orderremarkflag);
        }

        /// <summary>
        /// 发货: a waiting order with its courier and waybill goes back to the platform, which marks it shipped with the courier's name and
        /// the waybill; the tool stores it as shipped.
        /// </summary>
        [Fact]
        public void ShipSendsTheWaybillAndTheStoreMarksTheOrderShipped()
        {
            DownloadAll();
            Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyList().First();
            Bill_order order = Stored("P8001");
            order.Logisticscompanyid = company.Id;
            order.Logisticscompany = company.Name;
            order.Logisticsno = "YT300";
            List<SendItemStateEntity> states = null;
            IBatchSendItemService service = ObjectGetter.GetService<IBatchSendItemService>();
            service.SendItemFinished += s => states = s;

            service.SendItem(new List<Bill_order> { order });

            Assert.True(states.Single().Success, states.Single().Errors);
            Assert.Equal((int)OrderStateEnum.等待确认收货, Stored("P8001").State);
            JObject shipped = JArray.Parse(_market.Read("pqd", "orders")).OfType<JObject>().Single(o => (string)o["order_sn"] == "P8001");
            Assert.Equal("2", (string)shipped["order_status"]);
            Assert.Equal("YT300", (string)shipped["invoice_no"]);
            Assert.Equal(company.Name, (string)shipped["shipping_name"]);
        }

        /// <summary>
        /// 发货 refuses, without calling the platform, an order that is not waiting and one without its waybill; the platform refuses an
        /// order it has already shipped.
        /// </summary>
        [Fact]
        public void ShipRefusesOrdersNotWaitingOrWithoutWaybill()
        {
            DownloadAll();
            Bill_order shipped = Stored("P8002");
            shipped.Logisticscompanyid = 1;
            shipped.Logisticsno = "YT1";
            Bill_order noWaybill = Stored("P8003");
            noWaybill.Logisticscompanyid = 1;
            Bill_order shippedThere = Stored("P8001");
            shippedThere.Logisticscompanyid = 1;
            shippedThere.Logisticscompany = "圆通速递";
            shippedThere.Logisticsno = "YT2";
            JArray orders = JArray.Parse(_market.Read("pqd", "orders"));
            orders.OfType<JObject>().Single(o => (string)o["order_sn"] == "P8001")["order_status"] = "2";
            _market.Put("pqd", "orders", orders.ToString());
            List<SendItemStateEntity> states = null;
            IBatchSendItemService service = ObjectGetter.GetService<IBatchSendItemService>();
            service.SendItemFinished += s => states = s;

            service.SendItem(new List<Bill_order> { shipped, noWaybill, shippedThere });

            Assert.Equal(new[] { "订单不是待发货订单", "请先填写快递公司和运单号", "订单不是待发货状态" }, states.Select(s => s.Errors).ToArray());
            Assert.Equal((int)OrderStateEnum.等待发货, Stored("P8001").State);
        }

        /// <summary>
        /// 打印发货单, merged: the waiting orders of one receiver share one print number; the report holds a record per goods line with the
        /// order's fields and goes to the chosen printer; the orders are marked delivery-note printed with that number.
        /// </summary>
        [Fact]
        public void PrintDeliveryMergesOneReceiversOrdersAndMarksThemPrinted()
        {
            DownloadAll();
            WriteTemplate("拼趣多发货单", "saleCheckCode", "ordernos", "itemName", "receiverName");

            string text = PrintedBy(() => Print.DeliveryPrinted(new List<Bill_order> { Stored("P8001"), Stored("P8003") }, "打印机1", "拼趣多发货单", true, false));

            Assert.Contains("Printer: 打印机1", text);
            Assert.Contains("ordernos = P8001,P8003", text);
            Assert.Contains("itemName = 保温杯(白色)", text);
            Assert.Equal(1, Stored("P8001").Isdeliveryprinted);
            Assert.Equal(Stored("P8001").Deliveryprintno, Stored("P8003").Deliveryprintno);
        }

        /// <summary>
        /// 打印快递单 with a plain template from a starting waybill number: the orders get consecutive numbers, the template's courier and the
        /// sender; the slips hold the receiver and the sender; the orders are marked printed in one batch (漏单查询 finds them by their index),
        /// and the template keeps its last number, from which the next print starts.
        /// </summary>
        [Fact]
        public void PrintExpressSlipsNumbersTheOrdersAndKeepsTheTemplatesLastNumber()
        {
            DownloadAll();
            int sender = AddSender("李四");
            WriteTemplate("拼趣多快递单", "receiverName", "senderName", "logisticsNo");
            _db.Insert(new Sys_shipTemplate { ShipTemplateName = "拼趣多快递单", Shipcompanyid = 3, Shipcompanyname = "圆通速递", Width = 2300, Height = 1270, Show = true, Isbase = false, Del = 0, Modifytime = DateTime.Now });
            Sys_shipTemplate template = Print.GetShipTemplates().Single(t => t.ShipTemplateName == "拼趣多快递单");

            string text = PrintedBy(() => Print.LogisticsPrinted(new List<Bill_order> { Stored("P8001"), Stored("P8003") }, template, "打印机2", sender, "YT0099", 1, false));

            Assert.Contains("senderName = 李四", text);
            Assert.Contains("logisticsNo = YT0100", text);
            Assert.Equal(new[] { "YT0099", "YT0100" }, new[] { Stored("P8001").Logisticsno, Stored("P8003").Logisticsno });
            Assert.Equal("圆通速递", Stored("P8003").Logisticscompany);
            Assert.Equal(1, Stored("P8003").Islogisticsprinted);
            Assert.Equal(new[] { "P8003" }, ObjectGetter.GetService<IOrderListService>().GetOrdersByPageCondition(Stored("P8003").PrintBatchTime, "2").Select(o => o.Ordercode).ToArray());
            Assert.Equal("YT0101", Print.GetNextLogisticsNo(template, "打印机2"));
        }

        /// <summary>
        /// 打印多个运单号（拆单）: each order gets a slip per copy, each with its own number; the order keeps the first, and its numbers are kept
        /// as split waybill numbers (已拆单面单号查询).
        /// </summary>
        [Fact]
        public void SplitExpressSlipsGiveAnOrderSeveralNumbersAndKeepThem()
        {
            DownloadAll();
            int sender = AddSender("李四");
            WriteTemplate("拼趣多快递单", "logisticsNo");
            _db.Insert(new Sys_shipTemplate { ShipTemplateName = "拼趣多快递单", Shipcompanyid = 3, Shipcompanyname = "圆通速递", Show = true, Isbase = false, Del = 0, Modifytime = DateTime.Now });
            Sys_shipTemplate template = Print.GetShipTemplates().Single(t => t.ShipTemplateName == "拼趣多快递单");

            string text = PrintedBy(() => Print.LogisticsPrinted(new List<Bill_order> { Stored("P8001") }, template, "打印机2", sender, "ZT10", 3, false));

            Assert.Contains("logisticsNo = ZT12", text);
            Assert.Equal("ZT10", Stored("P8001").Logisticsno);
            Assert.Equal("ZT10,ZT11,ZT12", _db.GetFristEntityByWhere<Bill_LogisticsNoCounts>("orderCode={0}", "P8001").LogisticsNo);
        }

        /// <summary>
        /// 打印提货单: one record per kind of goods of the chosen orders, its quantities summed; the orders are marked bill-of-loading printed.
        /// </summary>
        [Fact]
        public void PrintBillOfLoadingSumsTheGoods()
        {
            DownloadAll();
            WriteTemplate("拼趣多提货单", "itemName", "nums");

            string text = PrintedBy(() => Print.BillOfLoadingPrinted(new List<Bill_order> { Stored("P8001"), Stored("P8003") }, "打印机1", "拼趣多提货单", false));

            Assert.Contains("itemName = 保温杯", text);
            Assert.Contains("nums = 4", text);
            Assert.Equal(1, Stored("P8003").IsBillOfLoadingPrinted);
        }

        /// <summary>
        /// 获取新的运单号: an order printed with an e-waybill template gets a new number from kdniao for the template's courier (the e-waybill
        /// module finds the tool's sender through the system setting of platform 36, AppConfig/Basic/36), which is stored with the order.
        /// </summary>
        [Fact]
        public void NewEwaybillNumberComesFromKdniaoAndIsStored()
        {
            DownloadAll();
            // the order modules' tables, as the tool's start makes them in the modules' database (the tool's, beside them in its folder)
            typeof(Jalrero.OrderCommon.Common.CommonData).Assembly.GetType("Jalrero.OrderCommon.Common.UpdateDbSql").GetMethod("UpdataDBStructure").Invoke(null, new object[] { _db });
            foreach (string sql in Jalrero.OrderCommon.Common.Dao.CommonDao.CreateSplitRecordTable())
            {
                _db.ExecuteNonQuery(sql);
            }
            _market.Put("kdniao", "members", "[{\"MemberCode\":\"pqd\",\"EBusinessID\":\"1300001\",\"AppKey\":\"k-1300001\"}]");
            _market.Put("kdniao", "accounts", "[{\"ShipperCode\":\"YUNDA\",\"CustomerName\":\"yd-kdn\",\"CustomerPwd\":\"yd-pwd\",\"Balance\":5}]");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", "1300001");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "AppKey", "k-1300001");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "yd-kdn_EBusinessID", "1300001");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KdnAccounts", "yd-kdn_AppKey", "k-1300001");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "1");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ydAccount", "yd-kdn");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", "ydPassword", "yd-pwd");
            Bill_order order = Stored("P8001");
            order.Logisticscompanyid = 12;
            order.Logisticsno = "OLD1";
            order.Logisticsprinttmpname = "系统-电子面单-韵达快递";
            order.Deliveryaddressid = AddSender("王发货");
            _db.UpdateByKey(order);
            IList<Bill_order> updated = new List<Bill_order>();

            string error = Print.GetNewDzmdCode(new List<Bill_order> { Stored("P8001") }, ref updated);

            Assert.Equal(string.Empty, error);
            string number = Stored("P8001").Logisticsno;
            Assert.NotEqual("OLD1", number);
            Assert.Equal(number, updated.Single().Logisticsno);
            Assert.Contains(number, _market.Read("kdniao", "waybills"));
        }

        /// <summary>
        /// 导出订单: the export table has the chosen exportable fields as columns and a row for each chosen order; unticked fields are left out.
        /// </summary>
        [Fact]
        public void ExportGivesTheChosenOrdersWithTheExportableFields()
        {
            DownloadAll();
            IExportOrderService export = ObjectGetter.GetService<IExportOrderService>();
            IList<Bill_exportField> fields = export.GetExportFields();
            fields.Single(f => f.Fieldcode == "buyerNick").Canexport = false;
            export.SaveExportFields(fields);

            DataTable table = export.GetExportOrderTable(new List<int> { Stored("P8001").Id });

            DataRow row = table.Rows.Cast<DataRow>().Single();
            Assert.Equal("P8001", row["订单编号"]);
            Assert.Equal("张三", row["收货人姓名"]);
            Assert.Equal("等待发货", row["订单状态"]);
            Assert.False(table.Columns.Contains("买家昵称"));
        }

        /// <summary>
        /// 删除订单 removes the chosen orders with their goods; 删除历史订单 removes a shop's orders placed before a day; 作废 moves an order to
        /// the abandoned list and 恢复 back.
        /// </summary>
        [Fact]
        public void DeleteAndAbandonOrders()
        {
            DownloadAll();
            IOrderListService service = ObjectGetter.GetService<IOrderListService>();
            int p8001 = Stored("P8001").Id;

            service.DeleteOrders(new List<int> { p8001 });
            Assert.Null(Stored("P8001"));
            Assert.Empty(_db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", p8001));

            Assert.Equal(1, service.DeleteOrdersBefore(_shopId, DateTime.Now.AddDays(-2)));
            Assert.Null(Stored("P8003"));

            service.AbandonOrder(new List<int> { Stored("P8002").Id }, true);
            Assert.Equal(new[] { "P8002" }, Listed(new OrderListSearchConditionEntity { orderState = OrderStateGetter.AbandonState, printState = -1, orderTimeValue = -1 }));
            service.AbandonOrder(new List<int> { Stored("P8002").Id }, false);
            Assert.Empty(Listed(new OrderListSearchConditionEntity { orderState = OrderStateGetter.AbandonState, printState = -1, orderTimeValue = -1 }));
        }

        /// <summary>
        /// 重新下载该订单: the download presenter fetches the order again by its code and overwrites the stored one.
        /// </summary>
        [Fact]
        public void RedownloadByCodeOverwritesTheStoredOrder()
        {
            DownloadAll();
            _market.Put("pqd", "orders", _market.Read("pqd", "orders").Replace("张三", "张三丰"));

            DownloadMessage message = ObjectGetter.GetPresenter<IDownloadOfOrderDetailPresenter>().DownLoadOfOrderDetail(new OrderConditionEntity { ShopId = _shopId, IsSearchByCode = true, OrderCodes = "P8001", IsCoverProperty = true });

            Assert.True(message.IsOk);
            Assert.Equal("张三丰", Stored("P8001").Receivername);
            Assert.Equal("张三", Stored("P8003").Receivername);
        }

        /// <summary>
        /// 商品简称: a short name is kept once per shop and goods (a second save changes it) and written to that goods' lines in the orders.
        /// </summary>
        [Fact]
        public void ShortNameIsKeptPerGoodsAndWrittenToItsLines()
        {
            DownloadAll();
            IOrderListService service = ObjectGetter.GetService<IOrderListService>();

            service.SaveProductShortName(new Bill_itemShortName { Onlinekey = "77", Shopid = _shopId, Itemname = "保温杯", Itemshortname = "杯" });
            service.SaveProductShortName(new Bill_itemShortName { Onlinekey = "77", Shopid = _shopId, Itemname = "保温杯", Itemshortname = "保温杯S" });

            Assert.Equal("保温杯S", _db.GetEntityListByWhere<Bill_itemShortName>("onlinekey={0}", "77").Single().Itemshortname);
            Assert.All(_db.GetEntityListByWhere<Bill_orderProduct>("productonlinekey={0}", "77"), p => Assert.Equal("保温杯S", p.Shorttitle));
        }

        /// <summary>
        /// The next waybill number keeps the number's prefix and width, carrying into a wider number when it must.
        /// </summary>
        [Fact]
        public void NextWaybillNumberKeepsPrefixAndWidth()
        {
            Assert.Equal("YT0100", LogisticsNoHelper.Next("YT0099", 1));
            Assert.Equal("A10", LogisticsNoHelper.Next("A9", 1));
            Assert.Equal("9000000000000002", LogisticsNoHelper.Next("9000000000000000", 2));
            Assert.Equal("NODIGITS", LogisticsNoHelper.Next("NODIGITS", 1));
        }
    }
}
