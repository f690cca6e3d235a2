// Jalrero.OrderCommon.DeliveryTmp.View.InvoiceTemplateManageView: the template manager window that the presenter opens, in its plainest working form (list, new from a system template, delete); the report designer of the tools' own copies is not part of it.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DeliveryTmp.View
{
    /// <summary>
    /// 发货单模板管理界面
    /// </summary>
    public class InvoiceTemplateManageView : XtraForm
    {
        private readonly ListBox _lstTemplate = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Tmpname" };
        private readonly TextBox _txtName = new TextBox { Width = 160 };
        private readonly ComboBox _cmbBase = new ComboBox { Width = 120, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Tmpname" };
        private readonly SimpleButton _btnNew = new SimpleButton { Text = "新增" };
        private readonly SimpleButton _btnDel = new SimpleButton { Text = "删除" };

        public IInvoiceTemplateManagePresenter Presenter { get; set; }

        public InvoiceTemplateManageView()
        {
            this.Text = "发货单模板管理";
            this.Icon = ToolServer.ToolBoxIcon;
            this.Width = 480; // the bar's name, base template and buttons in one row
            this.Height = 360;
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            bar.Controls.AddRange(new Control[] { _txtName, _cmbBase, _btnNew, _btnDel });
            this.Controls.Add(_lstTemplate);
            this.Controls.Add(bar);
            _btnNew.Click += btnNew_Click;
            _btnDel.Click += btnDel_Click;
        }

        public void InitalView()
        {
            _lstTemplate.Items.Clear();
            foreach (Sys_invoiceTmp item in Presenter.GetAllInvoiceTem())
            {
                _lstTemplate.Items.Add(item);
            }
            _cmbBase.Items.Clear();
            foreach (Sys_invoiceTmp item in Presenter.GetBaseTemplate())
            {
                _cmbBase.Items.Add(item);
            }
            if (_cmbBase.Items.Count > 0) _cmbBase.SelectedIndex = 0;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            Sys_invoiceTmp baseTmp = _cmbBase.SelectedItem as Sys_invoiceTmp;
            string name = _txtName.Text.Trim();
            if (name.Length == 0 || baseTmp == null)
            {
                XtraMessageBox.Show("请输入模板名称并选择基础模板");
                return;
            }
            Sys_invoiceTmp invoiceTmp = new Sys_invoiceTmp { Tmpname = name, Issystemtmp = false, Show = true, Basetmpid = baseTmp.Id, Basetmpname = baseTmp.Tmpname, Del = 0, Modifytime = DateTime.Now };
            Presenter.Save(invoiceTmp);
            _txtName.Text = "";
            InitalView();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            Sys_invoiceTmp invoiceTmp = _lstTemplate.SelectedItem as Sys_invoiceTmp;
            if (invoiceTmp == null) return;
            if (XtraMessageBox.Show("确认要删除模板: [" + invoiceTmp.Tmpname + "] 吗？", "提示信息", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Presenter.Delete(invoiceTmp);
                InitalView();
            }
        }
    }
}
