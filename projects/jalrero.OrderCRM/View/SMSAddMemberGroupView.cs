// SMSAddMemberGroupView: the dialog 新增分组 that SMSAddMemberGroupPresenter opens (会员分组 → 新增); no part holds it (nor a copy in another tool),
// written in its plainest form from the presenter's calls: a group name and the conditions of a condition group (order count, amount, last order
// period, grade) as the group Daos read them ("> 5" style texts), the name checked with CheckGroupNameRepeat before AddMemberGroup.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;

namespace jalrero.OrderCRM.View
{
    public class SMSAddMemberGroupView : XtraForm
    {
        private readonly TextBox txtGroupName = new TextBox { Location = new Point(100, 15), Size = new Size(200, 21), Name = "txtGroupName" };
        private readonly ComboBox cmbCountOp = Operators(45);
        private readonly TextBox txtCount = new TextBox { Location = new Point(165, 45), Size = new Size(80, 21), Name = "txtCount" };
        private readonly ComboBox cmbAccountOp = Operators(75);
        private readonly TextBox txtAccount = new TextBox { Location = new Point(165, 75), Size = new Size(80, 21), Name = "txtAccount" };
        private readonly DateTimePicker dtpStart = new DateTimePicker { Location = new Point(100, 105), Size = new Size(110, 21), Format = DateTimePickerFormat.Short, Name = "dtpStart" };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Location = new Point(220, 105), Size = new Size(110, 21), Format = DateTimePickerFormat.Short, Name = "dtpEnd" };
        private readonly ComboBox cmbGrade = new ComboBox { Location = new Point(100, 135), Size = new Size(110, 21), DropDownStyle = ComboBoxStyle.DropDownList, Name = "cmbGrade" };

        public ISMSAddMemberGroupPresenter Presenter { get; set; }

        public SMSAddMemberGroupView()
        {
            cmbGrade.Items.AddRange(new object[] { "全部", "店铺客户", "普通会员", "高级会员", "VIP会员", "至尊会员" });
            Button btnSave = new Button { Location = new Point(150, 175), Size = new Size(80, 26), Text = "保存", Name = "btnSave" };
            Button btnCancel = new Button { Location = new Point(240, 175), Size = new Size(80, 26), Text = "取消", DialogResult = DialogResult.Cancel };
            btnSave.Click += new EventHandler(btnSave_Click);
            Controls.AddRange(new Control[] { Caption(15, "分组名称"), txtGroupName, Caption(48, "下单数量"), cmbCountOp, txtCount, Caption(78, "购买金额"), cmbAccountOp, txtAccount,
                Caption(108, "最近下单"), dtpStart, dtpEnd, Caption(138, "会员等级"), cmbGrade, btnSave, btnCancel });
            CancelButton = btnCancel;
            Text = "新增分组";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(350, 215);
        }

        private static Label Caption(int y, string text)
        {
            return new Label { Location = new Point(15, y + 3), AutoSize = true, Text = text };
        }

        private static ComboBox Operators(int y)
        {
            ComboBox box = new ComboBox { Location = new Point(100, y), Size = new Size(55, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            box.Items.AddRange(new object[] { ">", "=", "<" });
            box.SelectedIndex = 0;
            return box;
        }

        public void InitView()
        {
            txtGroupName.Text = string.Empty;
            txtCount.Text = string.Empty;
            txtAccount.Text = string.Empty;
            dtpStart.Value = DateTime.Today.AddMonths(-3);
            dtpEnd.Value = DateTime.Today.AddDays(1);
            cmbGrade.SelectedIndex = 0;
        }

        /// <summary>
        /// 条件文字（如 "> 5"）；没填数字时为空，该条件不用
        /// </summary>
        private static string Condition(ComboBox op, TextBox value)
        {
            decimal number;
            return decimal.TryParse(value.Text.Trim(), out number) ? op.Text + " " + number : string.Empty;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string groupName = txtGroupName.Text.Trim();
            if (groupName.Length == 0)
            {
                XtraMessageBox.Show("请输入分组名称", "提示", MessageBoxButtons.OK);
                return;
            }
            if (Presenter.CheckGroupNameRepeat(groupName))
            {
                XtraMessageBox.Show("分组名称已存在", "提示", MessageBoxButtons.OK);
                return;
            }
            Sys_MemberGruop group = new Sys_MemberGruop();
            group.GroupName = groupName;
            group.GroupType = (int)GroupType.GROUPTYPECUSTOM;
            group.TradeCount = Condition(cmbCountOp, txtCount);
            group.TradeAccount = Condition(cmbAccountOp, txtAccount);
            group.RecentlyStartTime = dtpStart.Value.Date;
            group.RecentlyEndTime = dtpEnd.Value.Date;
            group.MemberGrade = cmbGrade.SelectedIndex;
            group.AddTime = DateTime.Now;
            Presenter.AddMemberGroup(group);
            DialogResult = DialogResult.OK;
        }
    }
}
