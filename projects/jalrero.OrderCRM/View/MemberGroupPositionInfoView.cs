/*
 * Shows one member group's auto-grouping conditions in a fixed-size dialog. InitView fills the
 * labels from a Sys_MemberGruop, turning the stored comparison strings for order count and
 * purchase amount into Chinese phrases and the grade number into a grade name. The close button
 * only closes the form.
 */
using System;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using jalrero.OrderCRM.DbEntity;

namespace jalrero.OrderCRM.View
{
    public partial class MemberGroupPositionInfoView : DevExpress.XtraEditors.XtraForm
    {
        public MemberGroupPositionInfoView()
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }


        /// <summary>
        /// Every label is overwritten, so calling this again with another group refreshes the whole
        /// dialog.
        /// </summary>
        public void InitView(Sys_MemberGruop group)
        {
            lblGroupName.Text = "分组名："+ group.GroupName;
            lblTradeCount.Text = GetTradeCount(group.TradeCount);
            lblTradeAccount.Text = GetTradeAccount(group.TradeAccount);
            lbltime.Text = "最近下单时间："+DataConvert.ToString(group.RecentlyStartTime) + " 至 " + DataConvert.ToString(group.RecentlyEndTime);
            lblgrade.Text = "会员等级："+GetMemberGrade(group.MemberGrade);
        }
 
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The signs are tested in the order &gt;, =, &lt;, and each match overwrites the text, so
        /// the last matching sign wins; with no sign the result is empty. Example: " &gt; 10" loses
        /// the sign, trims to "10" and gives "下单数量：大于10单".
        /// </summary>
        private string GetTradeCount(string posintion)
        {
            string selectDesp = "";
            if (posintion.Contains(">"))
            {
                selectDesp = "下单数量：大于" + posintion.Replace(">", "").Trim() + "单";
            }
            if (posintion.Contains("="))
            {
                selectDesp = "下单数量：等于" + posintion.Replace("=", "").Trim() + "单";
            }
            if (posintion.Contains("<"))
            {
                selectDesp = "下单数量：小于" + posintion.Replace("<", "").Trim() + "单";
            }
            return selectDesp;
        }

        /// <summary>
        /// Follows the same rule as GetTradeCount with the amount wording and 元 unit, e.g.
        /// "&lt;200" gives "购买金额：小于200元".
        /// </summary>
        private string GetTradeAccount(string posintion)
        {
            string selectDesp = "";
            if (posintion.Contains(">"))
            {
                selectDesp = "购买金额：大于" + posintion.Replace(">", "").Trim() + "元";
            }
            if (posintion.Contains("="))
            {
                selectDesp = "购买金额：等于" + posintion.Replace("=", "").Trim() + "元";
            }
            if (posintion.Contains("<"))
            {
                selectDesp = "购买金额：小于" + posintion.Replace("<", "").Trim() + "元";
            }
            return selectDesp;
        }

        /// <summary>
        /// Grades 1 to 5 each map to a name; any other value, such as 0, falls back to the grade-1
        /// name.
        /// </summary>
        private string GetMemberGrade(int grade)
        {
            switch (grade)
            {
                case 1: return "店铺客户";
                case 2: return "普通会员";
                case 3: return "超级会员";
                case 4: return "VIP会员";
                case 5: return "至尊会员";
                default: return "店铺客户";
            }
        }
    }
}
