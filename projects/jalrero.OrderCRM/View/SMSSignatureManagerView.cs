// SMSSignatureManagerView: the dialog 签名管理 that SMSSignatureManagerPresenter opens (the 签名 button beside each signature choice); no part holds it
// (nor a copy in another tool), written in its plainest form from the presenter's calls: the signatures (GetAllSignatureList), 添加 (checked with
// CheckIsHave, handed in with SaveSignature), 删除 (DeleteSignatureById) and the state that CheckIsHave reads back from the SMS service.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.View
{
    public class SMSSignatureManagerView : XtraForm
    {
        private readonly TextBox txtSignature = new TextBox { Location = new Point(55, 12), Size = new Size(180, 21), Name = "txtSignature" };
        private readonly DataGridView dgvSignature = new DataGridView { Location = new Point(10, 45), Size = new Size(400, 200), Name = "dgvSignature", ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };

        public ISMSSignatureManagerPresenter Presenter { get; set; }

        public SMSSignatureManagerView()
        {
            dgvSignature.Columns.Add("id", "编号");
            dgvSignature.Columns.Add("name", "签名");
            dgvSignature.Columns.Add("state", "状态");
            dgvSignature.Columns["id"].Visible = false;
            dgvSignature.Columns["name"].Width = 180;
            dgvSignature.Columns["state"].Width = 200;
            Button btnAdd = new Button { Location = new Point(245, 10), Size = new Size(75, 25), Text = "添加", Name = "btnAdd" };
            Button btnDelete = new Button { Location = new Point(330, 10), Size = new Size(75, 25), Text = "删除", Name = "btnDelete" };
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnDelete.Click += new EventHandler(btnDelete_Click);
            Controls.AddRange(new Control[] { new Label { Location = new Point(10, 15), AutoSize = true, Text = "签名" }, txtSignature, btnAdd, btnDelete, dgvSignature });
            Text = "签名管理";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 255);
        }

        /// <summary>
        /// 签名列表；已保存的签名（Value 为其编号）显示其在短信服务的审核状态
        /// </summary>
        public void InitView(IList<Bean> signatures)
        {
            dgvSignature.Rows.Clear();
            foreach (Bean bean in signatures)
            {
                Sys_SmsSignature saved = Presenter.CheckIsHave(bean.Name);
                dgvSignature.Rows.Add(bean.Value, bean.Name, saved == null ? "" : StateText(saved));
            }
        }

        private static string StateText(Sys_SmsSignature signature)
        {
            string text = Enum.IsDefined(typeof(TemplateState), signature.State) ? ((TemplateState)signature.State).ToString() : signature.State.ToString();
            return string.IsNullOrEmpty(signature.Remark) ? text : text + "：" + signature.Remark;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string name = txtSignature.Text.Trim();
            if (name.Length == 0)
            {
                XtraMessageBox.Show("请输入签名", "提示", MessageBoxButtons.OK);
                return;
            }
            if (Presenter.CheckIsHave(name) != null)
            {
                XtraMessageBox.Show("该签名已存在", "提示", MessageBoxButtons.OK);
                return;
            }
            if (!Presenter.SaveSignature(name))
            {
                XtraMessageBox.Show("提交短信签名失败", "提示", MessageBoxButtons.OK);
                return;
            }
            txtSignature.Text = string.Empty;
            InitView(Presenter.GetAllSignatureList());
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dgvSignature.CurrentRow;
            if (row == null || Presenter.CheckIsHave(Convert.ToString(row.Cells["name"].Value)) == null)
            {
                XtraMessageBox.Show("请选择已保存的签名", "提示", MessageBoxButtons.OK);
                return;
            }
            Presenter.DeleteSignatureById(DataConvert.ToInt(row.Cells["id"].Value));
            InitView(Presenter.GetAllSignatureList());
        }
    }
}
