using System.Collections.Generic;
using System.Linq;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.KSOrderPrint.Tests
{
    public sealed partial class KsJobTests
    {
        [Fact]
        public void DownloadByCode_AnOrderThatFails_IsKeptForTheRetry()
        {
            DownloadMessage message = ObjectGetter.GetService<IDownloadOfOrderDetailService>().DownloadOrderDetail(new OrderConditionEntity { ShopId = _shopId, IsSearchByCode = true, OrderCodes = "9999" });

            Assert.True(message.IsOk, message.ErrorMessage);
            Assert.Equal("9999;", ToolServer.ConfigData.GetUserConfig("AppConfig", "KSFailCode", "KSCode", ""));
        }

        [Fact]
        public void ExpressCheck_OfAWaybillOnItsWay_SavesItsNewestStep()
        {
            _market.Put("kdniao", "traces", "[{\"LogisticCode\":\"TT900\",\"State\":\"2\",\"Traces\":[{\"Time\":\"2026-12-01 10:00:00\",\"Context\":\"揽件\"},{\"Time\":\"2026-12-02 09:00:00\",\"Context\":\"到达杭州\"}]}]");
            Assert.True(DownloadByCreateTime("3").IsOk);
            Bill_order order = _db.GetEntityListByWhere<Bill_order>("1=1").Single();
            order.Logisticscompany = "天天快递";
            order.Logisticscompanyid = 8;
            order.Logisticsno = "TT900";
            _db.UpdateByKey(order);
            string message = string.Empty;

            ObjectGetter.GetService<IBillOrderExpressCheckService>().UpdateLogisticsMessage(new List<Bill_order> { order }, ref message);

            Assert.Equal("(在途1)2026-12-02 09:00:00 到达杭州", _db.GetEntityByKey<Bill_order>(order.Id).ExpressMessage);
        }
    }
}
