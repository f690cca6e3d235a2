using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.ToolBox.Common;
using Xunit;

namespace Jalrero.OrderCommon.DzmdInfo.Tests
{
    public class KdnAccountRuleTests
    {
        public KdnAccountRuleTests()
        {
            DzmdSite.Start();
        }

        /// <summary>
        /// Whether asking for numbers with this account opens the account dialog (closed here as soon as it shows).
        /// </summary>
        private static bool AsksForAccount(string cpCode, KdAccountEntity account)
        {
            var presenter = (KdnWaybillCodeGetPresenter)ObjectGetter.GetPresenter<IKdnWaybillCodeGetPresenter>();
            bool asked = false;
            EventHandler close = null;
            close = (s, e) =>
            {
                AddKdInfoView view = Application.OpenForms.OfType<AddKdInfoView>().FirstOrDefault();
                if (view != null && view.Visible && !view.InvokeRequired)
                {
                    Application.Idle -= close;
                    asked = true;
                    view.Close();
                }
            };
            Application.Idle += close;
            presenter.KdAccountTip(cpCode, account);
            Application.Idle -= close;
            return asked;
        }

        [Fact]
        public void AnAccountMissingWhatItsCourierNeedsOpensTheAccountDialog()
        {
            var nameAndPwd = new KdAccountEntity { Name = "acc", Pwd = "pwd" };
            var nameAndSite = new KdAccountEntity { Name = "acc", SendSite = "site" };

            // SF and the others listed need no account
            Assert.False(AsksForAccount("SF", new KdAccountEntity()));
            // STO, TTKDEX and GTO also need the send site
            Assert.True(AsksForAccount("STO", nameAndPwd));
            Assert.False(AsksForAccount("STO", new KdAccountEntity { Name = "acc", Pwd = "pwd", SendSite = "site" }));
            // 安能 needs the name and the send site, no password
            Assert.False(AsksForAccount("an", nameAndSite));
            // any other courier needs the name and the password
            Assert.True(AsksForAccount("ZTO", nameAndSite));
            Assert.False(AsksForAccount("ZTO", nameAndPwd));
        }
    }
}
