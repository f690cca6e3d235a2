using System.Net;
using Renrafen.Tests;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Xunit;

namespace Renrafen.ToolBox.Tests
{
    /// <summary>
    /// 添加网店 → 抖音：服务版本由厂商页面（经代理设置到市场替身）取得，授权码（token）由抖店开放平台（市场替身，进程内）以订单查询验证
    /// </summary>
    public class DouyinShopTests : IClassFixture<ShellSite>
    {
        public DouyinShopTests(ShellSite site)
        {
        }

        [Fact]
        public void CheckShop_TakesTheServiceOfTheVendorAndAcceptsOnlyATokenOfThePlatform()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (MarketSite market = new MarketSite())
            {
                // the program's proxy setting (its .exe.config) sends the vendor's http pages to the stand-in
                WebRequest.DefaultWebProxy = new WebProxy(System.Environment.GetEnvironmentVariable("MARKETSERVER_URL"));
                market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"抖店一号\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\","
                    + "\"service\":{\"Id\":5,\"SpecValue\":\"高级版\",\"ActionType\":\"buy\",\"ServiceEndTime\":\"2030-12-31 23:59:59\"}}]");
                IShopMELLEDORService service = ObjectGetter.GetService<IShopMELLEDORService>();
                try
                {
                    ShopViewEntity shop = new ShopViewEntity { SysId = 50, Acount = "dy-seller", ShopName = "抖店一号", AppKey = "9001", AuthCode = "AT-9001" };
                    Assert.Equal("", service.CheckShop(shop));
                    Assert.Equal("高级版", shop.OrderVer);

                    ShopViewEntity wrong = new ShopViewEntity { SysId = 50, Acount = "dy-seller", ShopName = "抖店一号", AppKey = "9001", AuthCode = "NO-SUCH" };
                    Assert.Equal("授权码错误或已过期，请重新获取新的授权码！", service.CheckShop(wrong));
                    Assert.True(service.CheckAuthCode("AT-9001"));
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                }
            }
        }
    }
}
