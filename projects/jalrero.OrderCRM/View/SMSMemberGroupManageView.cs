// SMSMemberGroupManageView: the dialog 会员分组 that SMSMemberGroupManagePresenter opens (会员管理 → 分组管理); no part holds it (nor a copy in another
// tool), written in its plainest form from the presenter's calls: the groups with their member counts, 新增 (OnAddMemberGroup), 查看
// (GetMemberGroupInfo) and 删除 (DeleteMemberGroup).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;

namespace jalrero.OrderCRM.View
{
    public class SMSMemberGroupManageView : XtraForm
    {
        private readonly DataGridView dgvGroup = new DataGridView { Location = new Point(10, 45), Size = new Size(460, 250), Name = "dgvGroup", ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };

        public ISMSMemberGroupManagePresenter Presenter { get; set; }

        public SMSMemberGroupManageView()
        {
            dgvGroup.Columns.Add("id", "编号");
            dgvGroup.Columns.Add("groupName", "分组名称");
            dgvGroup.Columns.Add("groupType", "类型");
            dgvGroup.Columns.Add("memberCount", "会员数");
            dgvGroup.Columns["id"].Visible = false;
            dgvGroup.Columns["groupName"].Width = 200;
            Button btnAdd = new Button { Location = new Point(10, 10), Size = new Size(80, 26), Text = "新增", Name = "btnAdd" };
            Button btnInfo = new Button { Location = new Point(100, 10), Size = new Size(80, 26), Text = "查看", Name = "btnInfo" };
            Button btnDelete = new Button { Location = new Point(190, 10), Size = new Size(80, 26), Text = "删除", Name = "btnDelete" };
            btnAdd.Click += (s, e) => Presenter.OnAddMemberGroup();
            btnInfo.Click += new EventHandler(btnInfo_Click);
            btnDelete.Click += new EventHandler(btnDelete_Click);
            Controls.AddRange(new Control[] { btnAdd, btnInfo, btnDelete, dgvGroup });
            Text = "会员分组";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(480, 305);
        }

        public void InitView(IList<Sys_MemberGruop> groups)
        {
            dgvGroup.Rows.Clear();
            if (groups == null)
                return;
            foreach (Sys_MemberGruop group in groups)
            {
                dgvGroup.Rows.Add(group.Id, group.GroupName, group.GroupType == (int)GroupType.GROUPTYPECUSTOM ? "条件分组" : "手动分组", Presenter.GetMemberGoupCount(group.GroupName));
            }
        }

        private DataGridViewRow Chosen()
        {
            if (dgvGroup.CurrentRow == null)
            {
                XtraMessageBox.Show("请选择分组", "提示", MessageBoxButtons.OK);
            }
            return dgvGroup.CurrentRow;
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = Chosen();
            if (row != null)
                Presenter.GetMemberGroupInfo(Convert.ToInt32(row.Cells["id"].Value));
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = Chosen();
            if (row == null || XtraMessageBox.Show("确定删除该分组吗？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            Presenter.DeleteMemberGroup(Convert.ToInt32(row.Cells["id"].Value), Convert.ToString(row.Cells["groupName"].Value));
            InitView(Presenter.GetMemberGroupList());
        }
    }
}
