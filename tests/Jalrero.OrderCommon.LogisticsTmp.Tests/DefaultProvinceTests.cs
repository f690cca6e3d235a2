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

            presenter.SaveProvinces(2, "江苏;浙江;上海");

            Assert.Equal("江苏;浙江;上海", presenter.getProvincesById(2));
            Assert.Equal(new[] { 2 }, presenter.GetNotNullUsesShipTemplate().Select(t => t.Id).ToArray());
            Assert.Equal("", presenter.getProvincesById(1));

            presenter.SaveProvinces(2, "");
            Assert.Empty(presenter.GetNotNullUsesShipTemplate());
        }
    }
}
