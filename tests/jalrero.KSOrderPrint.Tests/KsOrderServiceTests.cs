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
    }
}
