using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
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

        /// <summary>
        /// The tool given as the shell's first argument opens, as one opened from the menu, in the shown main window: in a page of the
        /// size the window gives it, not in an unsized page (200x100) that its view would first lay out in.
        /// </summary>
        [Fact]
        public void Start_ToolGivenAsArgument_OpensInThePageTheShownWindowGivesIt()
        {
            string code = SysToolEnum.Tool_UseHelp.ToString();
            ObjectGetter.Container.AddRegistration(new Autofac.Registrars.ComponentRegistration(
                typeof(PageSizeTool), new List<Type> { typeof(ToolViewBase) }, new List<string> { code }, false));
            // closing the window quits without asking
            ISetService setService = ObjectGetter.GetService<ISetService>();
            setService.SelectOpeWhenExit = 0;
            setService.NoRemindNextTimeWhenExit = true;
            IMainPresenter presenter = ObjectGetter.GetPresenter<IMainPresenter>();
            Size shownPage = Size.Empty;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                ToolViewBase tool = presenter.GetToolView(code, null);
                if (tool == null) return;
                timer.Stop();
                shownPage = tool.Parent.Size;
                tool.FindForm().Close();
            };
            timer.Start();

            presenter.Start(code, false);
            ObjectGetter.GetService<IMsgGetService>().Stop();

            Assert.Equal(shownPage, PageSizeTool.OpenedIn);
        }

        /// <summary>
        /// 记录打开时所在工具页的大小
        /// </summary>
        internal class PageSizeTool : ToolViewBase
        {
            public static Size OpenedIn;

            public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList) { needUpdateBaseDataTypeList = null; }

            public override void OpenTool() { OpenedIn = this.Parent.Size; }

            public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms) { cancelClose = false; }
        }
    }
}
