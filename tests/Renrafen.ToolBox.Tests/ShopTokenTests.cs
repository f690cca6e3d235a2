using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.Presenter.Shop;
using Renrafen.ToolBox.Business.View.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using Xunit;

namespace Renrafen.ToolBox.Tests
{
    /// <summary>
    /// 添加网店 → 萌推 / 苏宁 / 抖音厂家代发 with the copied code: each view exchanges it at the platform's token address (moved to the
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
        public void MengtuiShopView_ExchangesTheCodeForTheShopsToken()
        {
            using (MarketSite market = new MarketSite())
            using (ShopMTView view = new ShopMTView())
            {
                market.Put("mt", "shops", "[{\"shop_id\":\"7001\",\"shop_name\":\"萌推一号\",\"code\":\"C-7001\",\"access_token\":\"AT-7001\",\"refresh_token\":\"RT-7001\"}]");
                object[] args = Exchange(view, "C-7001", null, null, false, null, DateTime.MinValue, null, DateTime.MinValue);
                Assert.Equal("AT-7001", args[2]);
                Assert.Equal("RT-7001", args[6]);

                args = Exchange(view, "C-NONE", null, null, false, null, DateTime.MinValue, null, DateTime.MinValue);
                Assert.Equal("", args[2]);
                Assert.True((bool)args[3]);
            }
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

        [Fact]
        public void DouyinFactoryShopView_ExchangesTheCodeForTheShopsTokens()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (MarketSite market = new MarketSite())
            using (ShopDYXDCJDDView view = new ShopDYXDCJDDView { Presenter = ObjectGetter.GetPresenter<IShopDYXDCJDDPresenter>() })
            {
                WebRequest.DefaultWebProxy = new WebProxy(Environment.GetEnvironmentVariable("MARKETSERVER_URL"));
                market.Put("douyin", "shops", "[{\"shop_id\":\"9001\",\"shop_name\":\"厂家一号\",\"code\":\"C-9001\",\"access_token\":\"AT-9001\",\"refresh_token\":\"RT-9001\"}]");
                MethodInfo checkToken = typeof(ShopDYXDCJDDView).GetMethod("CheckToken", BindingFlags.NonPublic | BindingFlags.Instance);
                try
                {
                    ShopViewEntity shop = new ShopViewEntity { SysId = 1066, Acount = "厂家一号", ShopName = "厂家一号", AuthCode = "C-9001" };
                    Assert.Equal("", checkToken.Invoke(view, new object[] { shop }));
                    Assert.Equal("AT-9001", shop.AuthCode);
                    Assert.Equal("9001", shop.AppKey);

                    ShopViewEntity other = new ShopViewEntity { SysId = 1066, Acount = "厂家一号", ShopName = "厂家一号", AuthCode = "C-NONE" };
                    Assert.Equal("code无效", checkToken.Invoke(view, new object[] { other }));
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                }
            }
        }

        /// <summary>
        /// 添加网店 → 拼多多厂家代打 with an authorization of the old kind (ADDACCABB and the shop's encrypted tokens as JSON): the shop's
        /// role is asked with the token it carries, and the factory shop is saved with it.
        /// </summary>
        [Fact]
        public void PddFactoryShopView_SavesAShopOfTheOldAuthorization()
        {
            using (MarketSite market = new MarketSite())
            using (ShopPDDCJDDView view = new ShopPDDCJDDView { Presenter = ObjectGetter.GetPresenter<IShopPDDCJDDPresenter>() })
            {
                market.Put("pdd", "shops", "[{\"owner_id\":\"6001\",\"access_token\":\"AT-6001\",\"mall_role\":2}]");
                JObject auth = new JObject { ["Access_token"] = RijndaelCrypt.EncryptTo("AT-6001"), ["ExpireTime"] = "2030-12-31 23:59:59", ["Refresh_token"] = RijndaelCrypt.EncryptTo("RT-6001") };
                foreach (string[] box in new[] { new[] { "txtAcount", "厂家代打一号" }, new[] { "txtShopName", "厂家代打一号" }, new[] { "txtAuthCode", "ADDACCABB" + auth.ToString() } })
                {
                    ((Control)typeof(ShopPDDCJDDView).GetField(box[0], BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).Text = box[1];
                }
                typeof(ShopPDDCJDDView).GetMethod("btnSave_Click_1", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });

                Sys_shop saved = new Session().GetFristEntityByWhere<Sys_shop>("name={0}", "厂家代打一号");
                Assert.Equal(57, saved.Sysid);
                Assert.Equal("AT-6001", saved.Appkey);
            }
        }

        /// <summary>
        /// 编辑一号店网店: the edit window gets the shop's stored sub-account and password, so saving it keeps them.
        /// </summary>
        [Fact]
        public void YhdEditShop_ShowsTheStoredSubAccountAndPassword()
        {
            YhdView view = new YhdView();
            new ShopYHDPresenter(view, null).EditShop(new Sys_shop { Sysid = 10, Name = "一号店", Username = "yhd-seller", Sszgusername = "yhd-sub", Password = RijndaelCrypt.EncryptTo("pw-1") });
            Assert.Equal("yhd-sub", view.Shown.SsUserName);
            Assert.Equal("pw-1", view.Shown.SsPwd);
        }

        private class YhdView : IShopYHDView
        {
            public ShopViewEntity Shown;
            public IShopYHDPresenter Presenter { get; set; }
            public void OnSaveFail(ShopViewEntity viewEntity) { }
            public void OnSaveSuc() { }
            public bool ShowViewForAddShop() { return false; }
            public bool ShowViewForEditShop(ShopViewEntity viewEntity) { Shown = viewEntity; return false; }
        }

        /// <summary>
        /// 编辑微盟网店: the window holds the shop's stored token; a new name saved with it is kept, and so is the shop's 公众号 id.
        /// </summary>
        [Fact]
        public void WeimobEditShop_SavesWithTheStoredToken()
        {
            Session session = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            session.Insert(new Sys_shop { Sysid = 28, Name = "微盟旧名", Username = "wm-edit", UserId = 2801, Authcode = RijndaelCrypt.EncryptTo("AT-2801"),
                R2_expires_in = DateTime.Now.AddDays(1), W2_expires_in = DateTime.Now.AddDays(7) });
            Sys_shop shop = session.GetFristEntityByWhere<Sys_shop>("username={0}", "wm-edit");
            bool clicked = false;
            using (Timer user = new Timer { Interval = 100 })
            {
                user.Tick += delegate
                {
                    // a message box is closed as the user closes it; the window is given a new name and 保存, then closed if still open
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    Form view = Application.OpenForms.OfType<ShopWMView>().FirstOrDefault(f => f.Visible);
                    if (box != null) { box.Close(); }
                    else if (view != null && !clicked) { clicked = true; view.Controls.Find("txtShopName", true)[0].Text = "微盟新名"; view.BeginInvoke((Action)((Button)view.Controls.Find("btnSave", true)[0]).PerformClick); }
                    else if (view != null) { view.Close(); }
                };
                user.Start();
                ObjectGetter.GetPresenter<IShopWMPresenter>().EditShop(shop);
            }
            Sys_shop saved = session.GetFristEntityByWhere<Sys_shop>("id={0}", shop.Id);
            Assert.Equal("微盟新名", saved.Name);
            Assert.Equal(2801, saved.UserId);
        }
    }
}
