using DevExpress.LookAndFeel;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Xunit;

namespace Renrafen.ToolBox.Tests
{
    /// <summary>
    /// The main window's further jobs, through the presenters resolved from the program's own
    /// container.
    /// </summary>
    public class ShellMoreJobTests : IClassFixture<ShellSite>
    {
        public ShellMoreJobTests(ShellSite site)
        {
        }

        [Fact]
        public void ChangeSkin_KnownSkinIsAppliedAndSaved_UnknownIsIgnored()
        {
            ISkinPresenter presenter = ObjectGetter.GetPresenter<ISkinPresenter>();
            presenter.Start();

            presenter.OnChangeSkin("Black");
            presenter.OnChangeSkin("NoSuchSkin");

            Assert.Equal("Black", UserLookAndFeel.Default.SkinName);
            Assert.Equal("Black", Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Basic", "Skin", string.Empty));
        }
    }
}
