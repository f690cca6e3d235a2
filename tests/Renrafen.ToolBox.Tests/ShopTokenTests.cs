using System;
using System.Reflection;
using Renrafen.Tests;
using Renrafen.ToolBox.Business.View.Shop;
using Xunit;

namespace Renrafen.ToolBox.Tests
{
    /// <summary>
    /// 添加网店 → 苏宁 with the copied code: the view exchanges it at the platform's token address (moved to the
    /// stand-in) for the shop's tokens; a code of no shop is refused.
    /// </summary>
    public class ShopTokenTests : IClassFixture<ShellSite>
    {
        public ShopTokenTests(ShellSite site)
        {
        }

        private static object[] Exchange(object view, params object[] args)
        {
            view.GetType().GetMethod("GetAcessToken", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, args);
            return args;
        }

        [Fact]
        public void SuningShopView_ExchangesTheCodeForTheShopsToken()
        {
            using (MarketSite market = new MarketSite())
            using (ShopSuningView view = new ShopSuningView())
            {
                market.Put("suning", "shops", "[{\"sellerId\":\"sn1001\",\"name\":\"苏宁一号\",\"code\":\"C-1001\",\"access_token\":\"AT-1001\",\"refresh_token\":\"RT-1001\"}]");
                object[] args = Exchange(view, "C-1001", null, null, false, null, 0, null, 0, null, null);
                Assert.Equal("sn1001", args[1]);
                Assert.Equal("AT-1001", args[2]);
                Assert.Equal("RT-1001", args[6]);

                args = Exchange(view, "C-NONE", null, null, false, null, 0, null, 0, null, null);
                Assert.Equal("", args[2]);
            }
        }
    }
}
