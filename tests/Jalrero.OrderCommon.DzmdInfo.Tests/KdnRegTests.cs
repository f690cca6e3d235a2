using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Jalrero.OrderCommon.DzmdInfo.Tests
{
    /// <summary>
    /// The kdniao member registration of KdnRegPresenter against the marketplace stand-in (DzmdSite.MarketData).
    /// </summary>
    public class KdnRegTests
    {
        public KdnRegTests()
        {
            DzmdSite.Start();
            DzmdSite.MarketData();
        }

        [Fact]
        public void ARegisteredMemberKeepsItsKeysAnAlreadyKnownOneCountsAsRegisteredAndARefusalIsReportedWithItsReason()
        {
            IKdnRegPresenter presenter = ObjectGetter.GetPresenter<IKdnRegPresenter>();

            Assert.Equal("注册成功", presenter.Reg("张三", "13800000001", "http://shop.example/1", "2026-12-13 10:00:00"));
            string id = ToolServer.ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", "");
            Assert.False(string.IsNullOrEmpty(id));
            Assert.Equal("13800000001", ToolServer.ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "RegPhone", ""));

            // the service refuses a known member ("用户Guid已存在"): the code takes it as registered, with the same keys
            Assert.Equal("注册成功", presenter.Reg("张三", "13800000001", "", "2026-12-13 10:05:00"));
            Assert.Equal(id, ToolServer.ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", ""));

            // any other refusal is reported with the service's reason
            Assert.Equal("注册失败，原因：MemberCode is empty,请重新注册", presenter.Reg("李四", "", "", "2026-12-13 10:10:00"));
        }
    }
}
