using System;
using System.Linq;
using System.Windows.Forms;
using jalrero.MTOrderPrint.Common;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.MTOrderPrint.Tests
{
    /// <summary>
    /// 系统设置 → 备注提示设置 and 京东超区打印设置 through the list's presenter, which opens the e-waybill module's presenters (part 140) as the shell
    /// registers the tool folder's assemblies: each window keeps its switch where the tool's print paths read it.
    /// </summary>
    public class MtSettingTests
    {
        /// <summary>
        /// Runs start, which shows the window of the given title, and hands it to user once it is open (as a user at the screen would act on it).
        /// </summary>
        private static void UseWindow(string title, Action<Form> user, Action start)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form view = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title);
                if (view != null)
                {
                    timer.Stop();
                    user(view);
                }
            };
            timer.Start();
            start();
            timer.Stop();
        }

        private static void Switch(Form view, bool on)
        {
            ((CheckBox)view.Controls.Find("chkSwitch", true).Single()).Checked = on;
            ((Button)view.Controls.Find("btnOk", true).Single()).PerformClick();
        }

        [Fact]
        public void BuyerMessageSetAndJDSuperZoneSet_KeepTheSwitchesThePrintReads()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            // the tool's registers and those of the e-waybill module shipped in its folder, as the shell runs them
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CommonData).Assembly).Build(ObjectGetter.Container);
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.DzmdInfo.IPresenter.IBuyerMessageSetPresenter).Assembly).Build(ObjectGetter.Container);
            IPresenter.IOrderListPresenter list = ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>();

            UseWindow("备注提示设置", view => Switch(view, false), list.ShowBuyerMessageSet);
            UseWindow("京东超区打印设置", view => Switch(view, true), list.ShowJDSuperZoneSet);

            // the print's buyer-message tip (OrderListView) and the JD range check of OrdersPrintPresenter read these
            Assert.Equal("false", ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
            Assert.Equal("true", ToolServer.ConfigData.GetUserConfig("AppConfig", "JDSuperZoneOrder", "JDSuperZoneOrderSetValue", ""));
        }
    }
}
