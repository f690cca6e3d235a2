// MemberGroupNameView: the dialog in which a member group is chosen (SMSMemberManagePresenter, 加入分组); no part holds it (nor a copy in another
// tool), written in its plainest form from the presenter's calls: InitView with the groups, ShowDialog, then GetMemberGroupName when OK.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jalrero.OrderCRM.DbEntity;

namespace jalrero.OrderCRM.View
{
    public class MemberGroupNameView : Form
    {
        private ComboBox cmbGroup;

        public MemberGroupNameView()
        {
            Label lbl = new Label { Location = new Point(15, 20), AutoSize = true, Text = "分组：" };
            cmbGroup = new ComboBox { Location = new Point(70, 17), Size = new Size(200, 21), DropDownStyle = ComboBoxStyle.DropDownList, Name = "cmbGroup" };
            Button btnOk = new Button { Location = new Point(110, 55), Size = new Size(75, 26), Text = "确定", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Location = new Point(195, 55), Size = new Size(75, 26), Text = "取消", DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lbl, cmbGroup, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Text = "选择分组";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(290, 95);
        }

        public void InitView(IList<Sys_MemberGruop> groups)
        {
            cmbGroup.Items.Clear();
            cmbGroup.Items.AddRange(groups.Select(g => (object)g.GroupName).ToArray());
            if (cmbGroup.Items.Count > 0)
                cmbGroup.SelectedIndex = 0;
        }

        public string GetMemberGroupName()
        {
            return cmbGroup.SelectedItem as string ?? string.Empty;
        }
    }
}
