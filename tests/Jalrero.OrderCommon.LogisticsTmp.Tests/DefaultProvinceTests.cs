using System.Linq;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Renrafen.ToolBox.Common;
using Xunit;

namespace Jalrero.OrderCommon.LogisticsTmp.Tests
{
    [Collection("order-common db")]
    public class DefaultProvinceTests : ModuleSite
    {
        [Fact]
        public void ATemplatesDefaultProvincesAreKeptAndOnlyTemplatesWithProvincesAreDefaults()
        {
            IDefaultProvincePresenter presenter = ObjectGetter.GetPresenter<IDefaultProvincePresenter>();
            // 按省份默认快递 lists the shown templates through the template manager's presenter.
            Assert.Equal(2, presenter.GetUsesShipTemplate(true).Count);

            presenter.SaveProvinces(2, "江苏;浙江;上海");

            Assert.Equal("江苏;浙江;上海", presenter.getProvincesById(2));
            Assert.Equal(new[] { 2 }, presenter.GetNotNullUsesShipTemplate().Select(t => t.Id).ToArray());
            Assert.Equal("", presenter.getProvincesById(1));

            presenter.SaveProvinces(2, "");
            Assert.Empty(presenter.GetNotNullUsesShipTemplate());
        }

        /// <summary>
        /// 立即打印's smart check (智能检测是否可派送) gets its presenter from the module's registers (its check shows a wait window and
        /// asks the marketplace, so only the resolve is tested here).
        /// </summary>
        [Fact]
        public void TheSmartCheckPresenterResolvesThroughTheRegisters()
        {
            Assert.IsType<Presenter.LogisticsAddressReachablePresenter>(ObjectGetter.GetPresenter<ILogisticsAddressReachablePresenter>());
        }
    }
}
