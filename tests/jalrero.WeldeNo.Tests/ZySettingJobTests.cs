using System;
using System.Linq;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.View;
using jalrero.WeldeNo.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.WeldeNo.Tests
{
    /// <summary>
    /// 系统设置 → 顺丰月结账号设置 and 京东商家编码设置 as a user clicks them in the started list: each opens its dialog through the presenter
    /// the list's presenter resolves from the tool's registers, and the dialog keeps what is set where the waybill print reads it.
    /// </summary>
    public partial class OrderJobTests
    {
        /// <summary>
        /// 顺丰月结账号设置 opens the order module's 顺丰电子面单设置; 保存 keeps the monthly account and card number, which the module's bill
        /// for the express slip (PrintCommonPresenter.GetBill) then carries.
        /// </summary>
        [Fact]
        public void TheSFAccountItemKeepsTheAccountThatTheSlipPrints()
        {
            StartShellWithTool();
            string account = "SF" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);

                Use<AddDzmdInfoView>(dialog =>
                {
                    dialog.Controls.Find("txtMonthAccount", true).Single().Text = account;
                    dialog.Controls.Find("txtCardNumber", true).Single().Text = account + "K";
                    Click(dialog, "保存");
                }, () => Item(list, "tsSetSFAccount").PerformClick());

                Bill_orders bill = new Bill_orders();
                ObjectGetter.GetPresenter<IPrintCommonPresenter>().GetBill(bill, new Bill_orders(), 0);
                Assert.Equal(account + ":" + account + "K", bill.MonthAccount + ":" + bill.CardNumber);
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// 京东商家编码设置 lists the shell's JD shops (platform 9); 确定 keeps the code typed for the chosen shop under the shop's id, where the
        /// order module's 京东无界 waybill path reads it.
        /// </summary>
        [Fact]
        public void TheJDCodeItemKeepsTheCodeOfTheChosenShop()
        {
            StartShellWithTool();
            string name = "京东 " + Guid.NewGuid().ToString("N").Substring(0, 6);
            Session shellDb = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            int shopId = shellDb.Insert(new Sys_shop { Sysid = 9, Name = name, Username = name }).Id;
            string code = "010K" + shopId;
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);

                try
                {
                    Use<EditMerchantCodeView>(dialog =>
                    {
                        ((ComboBox)dialog.Controls.Find("cmbShop", true).Single()).SelectedValue = shopId.ToString();
                        dialog.Controls.Find("txtCode", true).Single().Text = code;
                        Click(dialog, "确定");
                    }, () => Item(list, "tsSetJDCode").PerformClick());
                }
                finally
                {
                    // the shell's database is kept from test to test
                    shellDb.ExecuteNonQuery("delete from sys_shop where id = {0}", shopId);
                }

                Assert.Equal(code, ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", shopId.ToString(), ""));
            }
            finally
            {
                shell?.Close();
            }
        }
    }
}
