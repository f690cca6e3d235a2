using System;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using Autofac.Registrars;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Jalrero.OrderCommon.DzmdInfo.Tests
{
    public class DzmdJobTests
    {
        public DzmdJobTests()
        {
            DzmdSite.Start();
        }

        [Fact]
        public void TheModuleLoadedFromItsToolFolderResolvesEveryPresenterItRegisters()
        {
            var presenters = DzmdSite.ModuleRegistrations.Where(r => r.ImplementationType.Namespace.EndsWith(".Presenter")).ToList();
            Assert.Contains(presenters, r => r.ImplementationType == typeof(AddKdInfoPresenter));
            foreach (ComponentRegistration registration in presenters)
            {
                foreach (Type service in registration.Services)
                {
                    Assert.IsType(registration.ImplementationType, ObjectGetter.Container.Resolve(service));
                }
            }
        }

        [Fact]
        public void ACourierAccountSavedThroughItsPresenterIsReadBackAndBecomesTheDefault()
        {
            var presenter = (AddKdInfoPresenter)ObjectGetter.GetPresenter<IAddKdInfoPresenter>();
            EventHandler fill = null;
            fill = (s, e) =>
            {
                AddKdInfoView view = Application.OpenForms.OfType<AddKdInfoView>().FirstOrDefault();
                if (view == null || !view.Visible || view.InvokeRequired) return;
                Application.Idle -= fill;
                ((ComboBox)view.Controls["cmbSlot"]).SelectedIndex = 1;
                view.Controls["txtAccount"].Text = "zt-account";
                view.Controls["txtPassword"].Text = "zt-pwd";
                view.Controls["txtSendSite"].Text = "上海青浦";
                ((CheckBox)view.Controls["chkDefault"]).Checked = true;
                ((Button)view.Controls["btnSave"]).PerformClick();
            };
            Application.Idle += fill;
            presenter.Start("ZTO");

            // the second slot, now the one the e-waybill calls use (GetKdnAccount reads <short code>Account02, zt for ZTO, when kdDefaultInfo is 2)
            Assert.Equal("2", ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", ""));
            Assert.Equal("zt-account", ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount02", ""));
            AddKdInfoView again = presenter.View;
            Assert.Equal("zt-account", again.Controls["txtAccount"].Text);
            Assert.Equal("zt-pwd", again.Controls["txtPassword"].Text);
            Assert.Equal("上海青浦", again.Controls["txtSendSite"].Text);
            again.Dispose();
        }

        /// <summary>
        /// The order modules' start (CommonData.Initial), as each start of an order tool runs it: the 京东发货单 template that the first
        /// start puts back is still there after the next start.
        /// </summary>
        [Fact]
        public void TheJdInvoiceTemplateTheFirstStartPutsBackStaysAfterTheNextStart()
        {
            string siteDb = Jalrero.OrderCommon.Common.CommonData.CommonConnString;
            try
            {
                Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
                Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
                Renrafen.DataUtil.Session db = new Renrafen.DataUtil.Session(Renrafen.CommonUtil.DbTypeEnum.Sqlite, Jalrero.OrderCommon.Common.CommonData.CommonConnString);
                Assert.Equal(1, db.ExecuteScalarToInt("select count(*) from sys_invoiceTmp where tmpName='京东发货单'"));
            }
            finally
            {
                ToolServer.SetDdConnString("ORDERCOMMON", siteDb);
            }
        }
    }
}
