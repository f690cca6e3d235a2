using System;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using Xunit;

namespace Renrafen.ToolBox.Tests
{
    /// <summary>
    /// 添加淘宝/天猫网店：授权码由淘宝开放平台（市场替身，进程内）验证，网店以替身中的卖家保存
    /// </summary>
    public class TaobaoShopTests : IClassFixture<ShellSite>
    {
        public TaobaoShopTests(ShellSite site)
        {
        }

        private static MarketSite NewMarket()
        {
            MarketSite market = new MarketSite();
            market.Put("taobao", "shops", "[{\"user_id\":8801,\"nick\":\"tmall-seller\",\"type\":\"B\",\"session\":\"TOKEN-8801\",\"level\":3},"
                + "{\"user_id\":8802,\"nick\":\"c-seller\",\"type\":\"C\",\"session\":\"TOKEN-8802\"}]");
            return market;
        }

        private static ShopViewEntity NewTaobaoShop(string account, string authCode)
        {
            ShopViewEntity shop = new ShopViewEntity();
            shop.SysId = 1;
            shop.Acount = account;
            shop.ShopName = "淘宝店 " + account;
            shop.AuthCode = authCode;
            return shop;
        }

        [Fact]
        public void AddShop_SavedWithTheSellerOfTheAuthCode_AndSignedUpForMessagesAndPushes()
        {
            using (MarketSite market = NewMarket())
            {
                IShopPresenter presenter = ObjectGetter.GetPresenterByName<IShopPresenter>(ShopPresenterTypeEnum.ShopPresenter_Taobao.ToString());
                presenter.OnSave(NewTaobaoShop("tmall-seller", "TOKEN-8801"));

                ShopViewEntity saved = ObjectGetter.GetService<IShopSetService>().GetShops().Single(s => s.Acount == "tmall-seller");
                Assert.Equal("tmall-seller", saved.Remark);
                // 卖家类型 B：天猫
                Assert.True(saved.IsMall);
                Assert.Contains("tmall-seller", market.Read("taobao", "tmcusers"));
                Assert.Contains("8801", market.Read("taobao", "jdpusers"));
            }
        }

        [Fact]
        public void CheckShop_RefusesAnUnknownAuthCodeAndAnAuthCodeOfAnotherSeller()
        {
            using (NewMarket())
            {
                IShopTaobaoService service = ObjectGetter.GetService<IShopTaobaoService>();

                Assert.Equal("输入的授权码不正确", service.CheckShop(NewTaobaoShop("c-seller", "NO-SUCH-TOKEN")));
                Assert.StartsWith("淘宝帐号和授权码不匹配", service.CheckShop(NewTaobaoShop("c-seller", "TOKEN-8801")));
                Assert.Null(service.CheckShop(NewTaobaoShop("c-seller", "TOKEN-8802")));
            }
        }

        /// <summary>
        /// A call for a shop whose stored auth code Taobao no longer takes opens the shop's edit window; once the seller saves a new
        /// auth code there, the call goes out with it.
        /// </summary>
        [Fact]
        public void Call_WithARefusedAuthCode_GoesOutWithTheAuthCodeSavedInTheEditWindow()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":8803,\"nick\":\"renewed-seller\",\"type\":\"C\",\"session\":\"TOKEN-8803\"}]");
                Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
                session.Insert(new Sys_shop { Sysid = 1, Name = "淘宝店 renewed-seller", Username = "renewed-seller", Authcode = RijndaelCrypt.EncryptTo("OLD-TOKEN"),
                    R2_expires_in = DateTime.Now.AddDays(7), W2_expires_in = DateTime.Now.AddDays(7) });
                int shopId = session.GetFristEntityByWhere<Sys_shop>("username={0}", "renewed-seller").Id;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += delegate
                {
                    System.Windows.Forms.Form view = System.Windows.Forms.Application.OpenForms.OfType<IView.IShopTaobaoView>().OfType<System.Windows.Forms.Form>().FirstOrDefault(f => f.Visible);
                    if (view == null) return;
                    timer.Stop();
                    view.Controls.Find("txtAuthCode", true)[0].Text = "TOKEN-8803";
                    ((System.Windows.Forms.Button)view.Controls.Find("btnSave", true)[0]).PerformClick();
                };
                timer.Start();

                Top.Api.Response.UserSellerGetResponse response = ToolServer.Taobao.UserSellerGet(new Top.Api.Request.UserSellerGetRequest { Fields = "user_id,nick" }, shopId);

                timer.Stop();
                Assert.False(response.IsError, response.ErrMsg);
                Assert.Equal("renewed-seller", response.User.Nick);
            }
        }
    }
}
