// The available e-waybill numbers window (可用面单数管理) that DzmdShipTemplatePresenter opens (no part holds it): the e-waybill templates,
// and for the chosen one the subscribed branches of its courier with their numbers left and used.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class CanDzmdManage : XtraForm
    {
        private readonly ComboBox cmbTemplate;
        private readonly DataGridView dgvDzmd;

        public IDzmdShipTemplatePresenter Presenter;

        public CanDzmdManage()
        {
            this.Text = "可用面单数管理";
            this.ClientSize = new Size(760, 420);
            this.StartPosition = FormStartPosition.CenterParent;
            cmbTemplate = new ComboBox { Name = "cmbTemplate", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 12), Width = 240 };
            dgvDzmd = new DataGridView { Name = "dgvDzmd", Location = new Point(12, 45), Size = new Size(736, 362), ReadOnly = true, AllowUserToAddRows = false, AutoGenerateColumns = false };
            foreach (string[] column in new[] { new[] { "ShopName", "店铺" }, new[] { "BranchName", "网点" }, new[] { "Quantity", "可用面单数" }, new[] { "AllocatedQuantity", "已用" }, new[] { "CancelQuantity", "已取消" }, new[] { "PrintQuantity", "已打印" }, new[] { "Address", "发货地址" } })
            {
                dgvDzmd.Columns.Add(new DataGridViewTextBoxColumn { Name = column[0], DataPropertyName = column[0], HeaderText = column[1] });
            }
            this.Controls.Add(new Label { Text = "电子面单：", Location = new Point(12, 15), AutoSize = true });
            this.Controls.AddRange(new Control[] { cmbTemplate, dgvDzmd });
        }

        /// <summary>
        /// Lists the e-waybill templates and shows the branches of the given one (0: the first).
        /// </summary>
        public void InitialData(int templateId)
        {
            DataTable templates = Presenter.GetShowShipCompnay();
            cmbTemplate.DisplayMember = "shipTemplateName";
            cmbTemplate.ValueMember = "id";
            cmbTemplate.DataSource = templates;
            if (templateId > 0)
            {
                cmbTemplate.SelectedValue = templateId;
            }
            cmbTemplate.SelectedIndexChanged += (s, e) => ShowBranches();
            ShowBranches();
        }

        private void ShowBranches()
        {
            int templateId = DataConvert.ToInt(cmbTemplate.SelectedValue);
            dgvDzmd.DataSource = templateId > 0 ? Presenter.GetDzmdInfo(templateId) : null;
        }
    }
}
