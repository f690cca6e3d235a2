using System;
using System.Configuration;
using System.IO;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using MarketServer;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Jalrero.OrderCommon.DzmdInfo.Tests
{
    /// <summary>
    /// The kdniao member registration of KdnRegPresenter against the marketplace stand-in (MarketServer.Url pointed at a stand-in
    /// started here at the address the test's settings give, as the program's settings point it; it stops with the test process).
    /// </summary>
    public class KdnRegTests
    {
        private readonly MarketHttpServer _server;

        public KdnRegTests()
        {
            DzmdSite.Start();
            string data = Path.Combine(Path.GetTempPath(), "dzmd-market-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            // the address the test's settings (App.config) give MarketServer.Url
            Uri url = new Uri(ConfigurationManager.AppSettings["MarketServer.Url"]);
            _server = new MarketHttpServer(new DataStore(data), url.Port);
            _server.Start();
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
