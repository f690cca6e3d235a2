// SMSMemberGradeSetView: the dialog 等级设置 that SMSMemberGradeSetPresenter opens (会员管理 → 等级设置); no part holds it (nor a copy in another tool),
// written in its plainest form from the presenter's calls: the grades above 店铺客户 (codes 2-5, the names of the member list's grade choice) with the
// order count and amount that reach each; 保存 writes them (UpdateMemberGrade, created the first time) and regrades the members (UpdateHistoryMemberInfo).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.View
{
    public class SMSMemberGradeSetView : XtraForm
    {
        private static readonly string[] GradeNames = { "普通会员", "高级会员", "VIP会员", "至尊会员" };
        private readonly DataGridView dgvGrade = new DataGridView { Location = new Point(10, 10), Size = new Size(420, 150), Name = "dgvGrade", AllowUserToAddRows = false, RowHeadersVisible = false };
        private IList<Sys_MemberGrade> _grades;

        public ISMSMemberGradeSetPresenter Presenter { get; set; }

        public SMSMemberGradeSetView()
        {
            dgvGrade.Columns.Add("gradeName", "等级");
            dgvGrade.Columns.Add("payCount", "交易次数达到");
            dgvGrade.Columns.Add("payAccount", "交易金额达到");
            dgvGrade.Columns["gradeName"].ReadOnly = true;
            Button btnSave = new Button { Location = new Point(260, 170), Size = new Size(80, 26), Text = "保存", Name = "btnSave" };
            Button btnCancel = new Button { Location = new Point(350, 170), Size = new Size(80, 26), Text = "取消", DialogResult = DialogResult.Cancel };
            btnSave.Click += new EventHandler(btnSave_Click);
            Controls.AddRange(new Control[] { dgvGrade, btnSave, btnCancel });
            CancelButton = btnCancel;
            Text = "等级设置";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(440, 205);
        }

        /// <summary>
        /// 已有等级设置时显示它们（店铺客户除外），否则显示空的 2-5 级
        /// </summary>
        public void InitView()
        {
            _grades = Presenter.GetMemberGradeList().Where(g => g.GradeCode > 1).OrderBy(g => g.GradeCode).ToList();
            dgvGrade.Rows.Clear();
            if (_grades.Count == 0)
            {
                foreach (string name in GradeNames)
                    dgvGrade.Rows.Add(name, "", "");
                return;
            }
            foreach (Sys_MemberGrade grade in _grades)
                dgvGrade.Rows.Add(grade.GradeName, grade.PayCount, grade.PayAccount);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvGrade.EndEdit();
            bool isCreat = _grades.Count == 0;
            IList<Sys_MemberGrade> grades = new List<Sys_MemberGrade>();
            for (int i = 0; i < dgvGrade.Rows.Count; i++)
            {
                Sys_MemberGrade grade = isCreat ? new Sys_MemberGrade() : _grades[i];
                if (isCreat)
                {
                    grade.GradeCode = i + 2;
                    grade.GradeName = GradeNames[i];
                }
                grade.PayCount = DataConvert.ToInt(dgvGrade.Rows[i].Cells["payCount"].Value);
                grade.PayAccount = DataConvert.ToDecimal(dgvGrade.Rows[i].Cells["payAccount"].Value);
                grades.Add(grade);
            }
            Presenter.UpdateMemberGrade(grades, isCreat);
            if (!Presenter.UpdateHistoryMemberInfo())
            {
                XtraMessageBox.Show("更新会员等级失败", "提示", MessageBoxButtons.OK);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
