using System;
using System.IO;
using System.Linq;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Xunit;

namespace Jalrero.OrderCommon.DzmdInfo.Tests
{
    public class DzmdRuleTests
    {
        private const int SysId = 1;

        public DzmdRuleTests()
        {
            DzmdSite.Start();
        }

        private static void Add(ILogisticsNoCountService service, string orderCode, string numbers, DateTime modified)
        {
            service.InsertOrUpdateLogisticNoCount(SysId, new Bill_LogisticsNoCounts { OrderCode = orderCode, LogisticsNo = numbers, ShopId = 3, ShopName = "中通网点", Modifytime = modified });
        }

        private static string[] Codes(System.Collections.Generic.IList<Bill_LogisticsNoCounts> list)
        {
            return list.Select(c => c.OrderCode).OrderBy(c => c).ToArray();
        }

        [Fact]
        public void TheNumbersKeptPerOrderAreFoundByCodeListOrPartAndOldOnesArePruned()
        {
            DzmdSite.NewOrderDb();
            ILogisticsNoCountService service = ObjectGetter.GetService<ILogisticsNoCountService>();
            Add(service, "T1001", "7301", DateTime.Now);
            Add(service, "T1002", "7302,7303", DateTime.Now);
            Add(service, "S2001", "7304", DateTime.Now.AddMonths(-3));

            // a second number for an order updates its record
            Bill_LogisticsNoCounts first = service.GetLogisticsNoCountByOrderCode(SysId, "T1001");
            first.LogisticsNo = "7301,7305";
            service.InsertOrUpdateLogisticNoCount(SysId, first);
            Assert.Equal("7301,7305", service.GetLogisticsNoCountByOrderCode(SysId, "T1001").LogisticsNo);

            // one keyword is a part of the order code, several are whole codes; a number narrows by part
            Assert.Equal(new[] { "T1001", "T1002" }, Codes(service.GetLogisticsNoCountByOrderCodeList("T10", SysId, "")));
            Assert.Equal(new[] { "S2001", "T1001" }, Codes(service.GetLogisticsNoCountByOrderCodeList("T1001,S2001", SysId, "")));
            Assert.Equal(new[] { "T1002" }, Codes(service.GetLogisticsNoCountByOrderCodeList("", SysId, "7303")));

            // records not changed for two months are dropped; a code list deletes those orders
            service.Delete(SysId);
            Assert.Null(service.GetLogisticsNoCountByOrderCode(SysId, "S2001"));
            service.Delete(SysId, "T1001,T1002");
            Assert.Empty(service.GetLogisticsNoCountByOrderCodeList("", SysId, ""));
        }
    }
}
