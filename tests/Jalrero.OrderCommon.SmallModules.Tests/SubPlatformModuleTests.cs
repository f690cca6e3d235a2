using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SubPlatformModule.Common.Enum;
using Jalrero.OrderCommon.SubPlatformModule.IPresenter;
using Jalrero.OrderCommon.SubPlatformModule.View;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Renrafen.ToolBox.Common;
using Xunit;

namespace Jalrero.OrderCommon.SmallModules.Tests
{
    public class SubPlatformModuleTests : IDisposable
    {
        private readonly OrderSite _site = new OrderSite();
        private readonly IExpressReconciliationPresenter _presenter = ObjectGetter.GetPresenter<IExpressReconciliationPresenter>();
        private static readonly string ByWeight = ValuationMethodEnum.ByWeight.ToString();

        private static Bill_expressReconciliation Rule(string id, string areaId, string areaName, decimal baseNum, decimal basePrice, decimal insertNum, decimal insertPrice)
        {
            return new Bill_expressReconciliation { ReconciliationId = id, ValuationMethod = ByWeight, AreaId = areaId, AreaName = areaName, BaseNum = baseNum, BasePrice = basePrice, InsertNum = insertNum, InsertPrice = insertPrice, CreateTime = DateTime.Now };
        }

        private void AddOrder(string code, string logisticsNo, int state, int provinceId, decimal weight, string tradetime)
        {
            _site.OrderDb().ExecuteNonQuery("insert into bill_order (shopid, ordercode, logisticsNo, state, logisticsCompany, receiverName, receiverDistrict, receiverprovinceid, nums, weight, tradetime, isdelete)" +
                " values (7, {0}, {1}, {2}, '圆通速递', '王小明', '浙江省 杭州市', {3}, 1, {4}, {5}, 0)", code, logisticsNo, state, provinceId, weight, tradetime);
        }

        [Fact]
        public void FareRuleSavedForSeveralAreasIsListedAsOneRuleAndDeletedAsOne()
        {
            _presenter.InsertExpressReconciliation(OrderSite.SysId, new List<Bill_expressReconciliation> { Rule("r1", "11", "北京", 1, 10, 1, 5), Rule("r1", "12", "天津", 1, 10, 1, 5) });
            // saving the rule again replaces its rows
            _presenter.InsertExpressReconciliation(OrderSite.SysId, new List<Bill_expressReconciliation> { Rule("r1", "11", "北京", 1, 12, 1, 5), Rule("r1", "12", "天津", 1, 12, 1, 5) });

            Dictionary<string, Dictionary<string, string>> dicArea = new Dictionary<string, Dictionary<string, string>>();
            Bill_expressReconciliation listed = Assert.Single(_presenter.GetExpressReconciliationList(OrderSite.SysId, ByWeight, ref dicArea));
            Assert.Equal(new object[] { "11,12", "北京,天津", 12m }, new object[] { listed.AreaId, listed.AreaName, listed.BasePrice });
            Assert.Equal(new[] { "11", "12" }, dicArea["r1"].Keys.ToArray());
            Assert.Equal(2, _presenter.GetExpressReconciliationList(OrderSite.SysId, ByWeight).Count);
            Assert.Empty(_presenter.GetExpressReconciliationList(OrderSite.SysId, ValuationMethodEnum.BySpecification.ToString()));

            _presenter.Delete(OrderSite.SysId, "r1");
            Assert.Empty(_presenter.GetExpressReconciliationList(OrderSite.SysId, ByWeight));
        }

        [Fact]
        public void ShippedOrdersOfTheTimeAreChargedByTheirProvincesRuleAndShareTheirWaybillsFare()
        {
            _presenter.InsertExpressReconciliation(OrderSite.SysId, new List<Bill_expressReconciliation> { Rule("r1", "33", "浙江", 1, 10, 1, 5) });
            AddOrder("A1", "YT1", 2, 33, 1.5m, "2026-12-02 10:00:00");
            AddOrder("A2", "YT1", 2, 33, 1.0m, "2026-12-03 10:00:00");
            AddOrder("A3", "YT2", 3, 33, 0.5m, "2026-12-04 10:00:00");
            AddOrder("A4", "YT3", 2, 33, 0m, "2026-12-04 10:00:00");
            AddOrder("A5", "YT4", 1, 33, 1.0m, "2026-12-04 10:00:00");
            AddOrder("A6", "YT5", 2, 33, 1.0m, "2026-11-20 10:00:00");
            DateTime start = new DateTime(2026, 12, 1), end = new DateTime(2026, 12, 10);
            IList<Bill_expressReconciliation> rules = _presenter.GetExpressReconciliationList(OrderSite.SysId, ByWeight);

            Assert.Equal(4, _presenter.CalculateExpressReconciliationFareCount(OrderSite.SysId, start, end, true));
            DataTable dt = _presenter.CalculateExpressReconciliationFare(OrderSite.SysId, start, end, 1, 100, rules, ByWeight, true, true);

            Dictionary<string, string> fares = dt.Rows.Cast<DataRow>().ToDictionary(r => (string)r["ordercode"], r => r["fare"] + "|" + r["remark"]);
            // YT1 weighs 2.5: 10 + 1.5 * 5 = 17.5 shared by its two orders; YT2 is under the base weight
            Assert.Equal("8.75|", fares["A1"]);
            Assert.Equal("8.75|", fares["A2"]);
            Assert.Equal("10|", fares["A3"]);
            Assert.Equal("0.00|重量不得小于0或等于0", fares["A4"]);
            Assert.Equal(4, fares.Count);

            // not shared: one row for each waybill with its whole fare
            dt = _presenter.CalculateExpressReconciliationFare(OrderSite.SysId, start, end, 1, 100, rules, ByWeight, false, true);
            Assert.Equal("YT1:17.50:2.50,YT2:10:0.50,YT3:0.00:0.00", string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["logisticsNo"] + ":" + r["fare"] + ":" + r["weight"])));
        }

        [Fact]
        public void AnOrderTradedInTheAfternoonOfTheEndDayIsCharged()
        {
            _presenter.InsertExpressReconciliation(OrderSite.SysId, new List<Bill_expressReconciliation> { Rule("r1", "33", "浙江", 1, 10, 1, 5) });
            AddOrder("A1", "YT1", 2, 33, 1.0m, "2026-12-10 15:00:00");
            DateTime start = new DateTime(2026, 12, 1), end = new DateTime(2026, 12, 10);
            IList<Bill_expressReconciliation> rules = _presenter.GetExpressReconciliationList(OrderSite.SysId, ByWeight);

            Assert.Equal(1, _presenter.CalculateExpressReconciliationFareCount(OrderSite.SysId, start, end, true));
            DataRow row = Assert.Single(_presenter.CalculateExpressReconciliationFare(OrderSite.SysId, start, end, 1, 100, rules, ByWeight, true, true).Rows.Cast<DataRow>());
            Assert.Equal("A1:10", row["ordercode"] + ":" + row["fare"]);
        }

        [Fact]
        public void AWaybillWhoseOrdersAreInTwoStatesIsChargedOnBothItsRows()
        {
            _presenter.InsertExpressReconciliation(OrderSite.SysId, new List<Bill_expressReconciliation> { Rule("r1", "33", "浙江", 1, 10, 1, 5) });
            AddOrder("A1", "YT1", 2, 33, 1.0m, "2026-12-02 10:00:00");
            AddOrder("A2", "YT1", 3, 33, 1.0m, "2026-12-03 10:00:00");
            IList<Bill_expressReconciliation> rules = _presenter.GetExpressReconciliationList(OrderSite.SysId, ByWeight);

            DataTable dt = _presenter.CalculateExpressReconciliationFare(OrderSite.SysId, new DateTime(2026, 12, 1), new DateTime(2026, 12, 10), 1, 100, rules, ByWeight, false, true);

            // the waybill weighs 2: 10 + 1 * 5
            Assert.Equal("YT1:2:15,YT1:3:15", string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["logisticsNo"] + ":" + r["state"] + ":" + decimal.Parse((string)r["fare"]).ToString("0.##")).OrderBy(s => s)));
        }

        [Fact]
        public void ExportedReconciliationReadsBackAsTheTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("运单号");
            dt.Columns.Add("运费(元)");
            dt.Rows.Add("YT1", "17.5");
            string file = Path.Combine(_site.Dir, "对账.xls");

            ExportView.WriteXls(dt, file);

            using (FileStream stream = File.OpenRead(file))
            {
                ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                Assert.Equal(new[] { "运单号", "运费(元)", "YT1", "17.5" }, new[] { sheet.GetRow(0).GetCell(0).StringCellValue, sheet.GetRow(0).GetCell(1).StringCellValue, sheet.GetRow(1).GetCell(0).StringCellValue, sheet.GetRow(1).GetCell(1).StringCellValue });
            }
        }

        public void Dispose()
        {
            _site.Dispose();
        }
    }
}
