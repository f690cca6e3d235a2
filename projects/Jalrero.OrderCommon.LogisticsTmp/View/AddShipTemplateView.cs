// AddShipTemplateView: the template manager's 新建 and 修改模板属性 (no part holds it; written from ShipTemplateManageView's calls).
// 新建 fills the manager's empty template from a listed one (its courier, background, print items, paper and offsets) under a new
// name; 修改模板属性 changes the chosen template's paper size and offsets. The manager saves the template after OK.
// Sizes and offsets show in millimetres; the template keeps tenths of them, as the manager and the print read them.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    public class AddShipTemplateView : XtraForm
    {
        private readonly ShipTemplateEntity _entity;
        private readonly bool _isNew;
        private IList<ShipTemplateEntity> _bases = new List<ShipTemplateEntity>();
        private readonly TextBox txtName = new TextBox();
        private readonly Label lblBase = new Label();
        private readonly ComboBox cmbBase = new ComboBox();
        private readonly NumericUpDown numWidth = Millimetres(0);
        private readonly NumericUpDown numHeight = Millimetres(0);
        private readonly NumericUpDown numLeft = Millimetres(-500);
        private readonly NumericUpDown numTop = Millimetres(-500);

        public IShipTemplateManagePresenter Presenter;

        public AddShipTemplateView(ShipTemplateEntity entity)
        {
            _entity = entity;
            _isNew = entity.ShipTemplate.Id == 0;
            this.Text = _isNew ? "新建快递单模板" : "修改模板属性";
            this.Icon = ToolServer.ToolBoxIcon;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new System.Drawing.Size(330, 235);
            lblBase.Text = _isNew ? "基于模板：" : "所属物流：";
            cmbBase.DropDownStyle = ComboBoxStyle.DropDownList;
            Control[] inputs = { txtName, cmbBase, numWidth, numHeight, numLeft, numTop };
            Label[] labels = { new Label { Text = "模板名称：" }, lblBase, new Label { Text = "宽度(毫米)：" }, new Label { Text = "高度(毫米)：" },
                new Label { Text = "左偏移(毫米)：" }, new Label { Text = "上偏移(毫米)：" } };
            for (int i = 0; i < inputs.Length; i++)
            {
                labels[i].SetBounds(10, 14 + i * 30, 100, 20);
                inputs[i].SetBounds(115, 10 + i * 30, 205, 22);
                this.Controls.Add(labels[i]);
                this.Controls.Add(inputs[i]);
            }
            SimpleButton btnOK = new SimpleButton { Text = "确定" };
            btnOK.SetBounds(150, 200, 80, 26);
            btnOK.Click += new EventHandler(btnOK_Click);
            SimpleButton btnCancel = new SimpleButton { Text = "取消" };
            btnCancel.SetBounds(240, 200, 80, 26);
            btnCancel.Click += delegate { this.DialogResult = DialogResult.Cancel; };
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.Load += new EventHandler(AddShipTemplateView_Load);
        }

        private static NumericUpDown Millimetres(int minimum)
        {
            return new NumericUpDown { Minimum = minimum, Maximum = 1000, DecimalPlaces = 1 };
        }

        /// <summary>
        /// The Presenter is set after the constructor, so the list of templates to start from is read here.
        /// </summary>
        private void AddShipTemplateView_Load(object sender, EventArgs e)
        {
            if (_isNew)
            {
                _bases = Presenter.GetUsesShipTemplate(null);
                foreach (ShipTemplateEntity item in _bases)
                {
                    cmbBase.Items.Add(item.ShipTemplate.ShipTemplateName);
                }
                cmbBase.SelectedIndexChanged += delegate { ShowPaper(_bases[cmbBase.SelectedIndex].ShipTemplate); };
                if (cmbBase.Items.Count > 0)
                {
                    cmbBase.SelectedIndex = 0;
                }
            }
            else
            {
                txtName.Text = _entity.ShipTemplate.ShipTemplateName;
                txtName.ReadOnly = true;
                cmbBase.Items.Add(_entity.ShipTemplate.Shipcompanyname ?? string.Empty);
                cmbBase.SelectedIndex = 0;
                cmbBase.Enabled = false;
                ShowPaper(_entity.ShipTemplate);
            }
        }

        private void ShowPaper(Sys_shipTemplate template)
        {
            numWidth.Value = Within(numWidth, template.Width / 10);
            numHeight.Value = Within(numHeight, template.Height / 10);
            numLeft.Value = Within(numLeft, template.LeftOffSet / 10);
            numTop.Value = Within(numTop, template.TopOffSet / 10);
        }

        private static decimal Within(NumericUpDown box, double value)
        {
            return Math.Min(box.Maximum, Math.Max(box.Minimum, (decimal)value));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Sys_shipTemplate template = _entity.ShipTemplate;
            if (_isNew)
            {
                string name = txtName.Text.Trim();
                if (name.Length == 0 || cmbBase.SelectedIndex < 0)
                {
                    XtraMessageBox.Show("请填写模板名称并选择基于的模板", "操作提示");
                    return;
                }
                // The template's layout file is named after it, so a second template of the same name would share it.
                if (Presenter.GetTemplateByName(name) != null)
                {
                    XtraMessageBox.Show("已有同名的快递单模板", "操作提示");
                    return;
                }
                ShipTemplateEntity source = _bases[cmbBase.SelectedIndex];
                template.ShipTemplateName = name;
                template.Shipcompanyid = source.ShipTemplate.Shipcompanyid;
                template.Shipcompanyname = source.ShipTemplate.Shipcompanyname;
                template.Backgroundimage = source.ShipTemplate.Backgroundimage;
                template.Show = true;
                foreach (Sys_shipTemplateLable lable in source.listTemplayeLabel)
                {
                    _entity.listTemplayeLabel.Add(lable.Clone());
                }
            }
            template.Width = (double)numWidth.Value * 10;
            template.Height = (double)numHeight.Value * 10;
            template.LeftOffSet = (double)numLeft.Value * 10;
            template.TopOffSet = (double)numTop.Value * 10;
            template.Modifytime = DateTime.Now;
            this.DialogResult = DialogResult.OK;
        }
    }
}
