using System.Net;
using System.Reflection;
using Renrafen.Tests;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.View.Shop;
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

        /// <summary>
        /// 添加网店 → 抖音厂家代发 while the vendor's service server is out of reach (a proxy where nothing answers): the shop check goes on
        /// with the standard edition.
        /// </summary>
        [Fact]
        public void FactoryCheckShop_WithTheVendorsServerOutOfReach_TakesTheStandardEdition()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1/");
            try
            {
                ShopViewEntity shop = new ShopViewEntity { SysId = 1066, Acount = "厂家二号", ShopName = "厂家二号", AppKey = "9002" };
                Assert.Equal("", ObjectGetter.GetService<IShopDYXDCJDDService>().CheckShop(shop));
                Assert.Equal("标准版", shop.OrderVer);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }
    
        /// <summary>
        /// 添加网店 → 抖音 with the copied authorization (code=...): the view exchanges the code at the platform's token address
        /// (moved to the stand-in) for the shop's tokens and id; a code of no shop gets the platform's own message.
        /// </summary>
        [Fact]
        public void ShopView_ExchangesTheCodeForTheShopsTokens()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (MarketSite market = new MarketSite())
            {
                WebRequest.DefaultWebProxy = new WebProxy(System.Environment.GetEnvironmentVariable("MARKETSERVER_URL"));
                market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"抖店一号\",\"code\":\"C-9001\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
                ShopMELLEDORView view = new ShopMELLEDORView { Presenter = ObjectGetter.GetPresenter<IShopMELLEDORPresenter>() };
                MethodInfo checkToken = typeof(ShopMELLEDORView).GetMethod("CheckToken", BindingFlags.NonPublic | BindingFlags.Instance);
                try
                {
                    ShopViewEntity shop = new ShopViewEntity { SysId = 50, Acount = "抖店一号", ShopName = "抖店一号", AuthCode = "C-9001" };
                    Assert.Equal("", checkToken.Invoke(view, new object[] { shop }));
                    Assert.Equal("AT-9001", shop.AuthCode);
                    Assert.Equal("RT-9001", shop.AppSecret);
                    Assert.Equal("9001", shop.AppKey);

                    ShopViewEntity other = new ShopViewEntity { SysId = 50, Acount = "抖店一号", ShopName = "抖店一号", AuthCode = "C-NONE" };
                    Assert.Equal("code无效", checkToken.Invoke(view, new object[] { other }));
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                    view.Dispose();
                }
            }
        }
}
}
