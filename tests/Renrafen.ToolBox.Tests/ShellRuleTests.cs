using System;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;
using Xunit;

namespace Renrafen.ToolBox.Tests
{
    /// <summary>
    /// The rules the jobs rest on: the login's input checks, the shop checks before saving, and settlement
    /// staying closed when the courier account registration is refused.
    /// </summary>
    public class ShellRuleTests : IClassFixture<ShellSite>
    {
        public ShellRuleTests(ShellSite site)
        {
        }

        [Fact]
        public void Login_RejectsTooLongPassword()
        {
            LoginViewEntity entity = new LoginViewEntity();
            entity.Password = new string('a', 21);

            Assert.False(ObjectGetter.GetService<ILoginService>().Login(entity));
            object errObject;
            Assert.Contains("20个字符", entity.GetError(out errObject));
        }

        [Fact]
        public void Login_AfterPasswordSet_RejectsWrongPasswordAndAcceptsRight()
        {
            ILoginService service = ObjectGetter.GetService<ILoginService>();
            LoginViewEntity first = new LoginViewEntity();
            first.Password = string.Empty;
            Assert.True(service.Login(first));
            string msg;
            Assert.True(ObjectGetter.GetService<Business.IService.IPwdService>().Save(string.Empty, "secret1", "secret1", out msg), msg);

            LoginViewEntity wrong = new LoginViewEntity();
            wrong.Password = "secret2";
            Assert.False(service.Login(wrong));

            LoginViewEntity right = new LoginViewEntity();
            right.Password = "secret1";
            Assert.True(service.Login(right));

            Assert.True(ObjectGetter.GetService<Business.IService.IPwdService>().Save("secret1", string.Empty, string.Empty, out msg), msg);
        }

        [Fact]
        public void ShopCheck_RejectsMissingFieldsDuplicatesAndExpiredAuthorization()
        {
            IShopService service = ObjectGetter.GetServiceByName<IShopService>(ShopServiceTypeEnum.ShopService_WM.ToString());

            ShopViewEntity noAccount = ShellJobTests.NewWmShop(string.Empty, "店");
            Assert.Equal("网店账号不能为空", service.CheckShop(noAccount));

            ShopViewEntity noName = ShellJobTests.NewWmShop("wm-rule", string.Empty);
            Assert.Equal("网店名称不能为空", service.CheckShop(noName));

            ShopViewEntity longName = ShellJobTests.NewWmShop("wm-rule", new string('名', 31));
            Assert.Equal("网店名称不能多于30个字符", service.CheckShop(longName));

            ShopViewEntity noAuth = ShellJobTests.NewWmShop("wm-rule", "规则店");
            noAuth.AuthCode = string.Empty;
            Assert.Equal("请获取并填写授权码", service.CheckShop(noAuth));

            ShopViewEntity expired = ShellJobTests.NewWmShop("wm-rule", "规则店");
            expired.W2_expires_in = DateTime.Now.AddMinutes(-1);
            Assert.Equal("授权码不正确，请重新获取授权码", service.CheckShop(expired));

            ShopViewEntity first = ShellJobTests.NewWmShop("wm-dup", "重复店一");
            Assert.Equal(string.Empty, service.CheckShop(first));
            service.InserOrUpdateShop(first);
            ShopViewEntity sameAccount = ShellJobTests.NewWmShop("wm-dup", "重复店二");
            Assert.Equal("同一平台下不能有重复的网店账号", service.CheckShop(sameAccount));
            ShopViewEntity sameName = ShellJobTests.NewWmShop("wm-dup2", "重复店一");
            Assert.Equal("网店名称重复，请更换网店名称", service.CheckShop(sameName));
        }

        [Fact]
        public void SettleAccounts_CourierRegistrationRefused_SavesNoAccount()
        {
            string result = ObjectGetter.GetPresenter<Business.IPresenter.IKdnRegPresenter>().Reg("张三", "13800000000", "http://shop.example/1", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            // 结算服务（替身）拒绝注册：不留下可用于结算的账号
            Assert.StartsWith("注册失败", result);
            Assert.Equal(string.Empty, Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", ""));
            Assert.Equal(string.Empty, Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "AppKey", ""));
        }
    }
}
