using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using Xunit;

namespace Renrafen.ToolBox.Tests
{
    public class PddAddressLibraryTests : IClassFixture<ShellSite>
    {
        private readonly ShellSite _site;

        public PddAddressLibraryTests(ShellSite site)
        {
            _site = site;
        }

        /// <summary>
        /// 添加拼多多地址库 (the message service's round after login): Pinduoduo's address library (pdd.logistics.address.get, the stand-in's
        /// pdd/regions.json) becomes the districts of platform 26, each under its parent's code, which the Pinduoduo tool looks up.
        /// </summary>
        [Fact]
        public void MessageServiceAddsPinduoduosAddressLibraryAsItsDistricts()
        {
            using (Renrafen.Tests.MarketSite market = new Renrafen.Tests.MarketSite())
            {
                market.Put("pdd", "regions", "[{\"id\":\"1\",\"parent_id\":\"0\",\"region_name\":\"中国\",\"region_type\":1},"
                    + "{\"id\":\"990\",\"parent_id\":\"1\",\"region_name\":\"测试省\",\"region_type\":2},{\"id\":\"99001\",\"parent_id\":\"990\",\"region_name\":\"测试市\",\"region_type\":3}]");
                _site.NewDatabase();
                CurrentLoginUser.Sequence = null;
                Assert.True(ObjectGetter.GetService<ILoginService>().Login(new LoginViewEntity { Password = string.Empty }));
                IMsgGetService service = ObjectGetter.GetService<IMsgGetService>();
                Sys_sysDistrict city = null;
                service.Start();
                try
                {
                    // the service's first round comes 5 s after its start, on its own thread, which raises its events on this one (ToolServer.InvokeLabel)
                    for (DateTime until = DateTime.Now.AddSeconds(30); city == null && DateTime.Now < until; System.Threading.Thread.Sleep(50))
                    {
                        System.Windows.Forms.Application.DoEvents();
                        city = ToolServer.BaseData.GetDistrictByCode(26, "99001");
                    }
                }
                finally
                {
                    service.Stop();
                }

                Assert.NotNull(city);
                Assert.Equal(new object[] { "测试市", 990, 3 }, new object[] { city.District, city.Parentid, city.Levels });
                Assert.Equal("测试省", ToolServer.BaseData.GetDistrictByCode(26, "990").District);
            }
        }
    }
}
