using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;

namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    /// <summary>
    /// 默认快递设置：每个快递单模板的默认省份（以“;”分隔），发往这些省份的订单默认用该模板
    /// </summary>
    public class DefaultProvinceView : XtraForm
    {
        private readonly ComboBox _cmbTemplate = new ComboBox();
        private readonly TextBox _txtProvinces = new TextBox();
        private readonly SimpleButton _btnSave = new SimpleButton();
        private readonly SimpleButton _btnClose = new SimpleButton();
        private IList<ShipTemplateEntity> _templates = new List<ShipTemplateEntity>();

        public IDefaultProvincePresenter Presenter { get; set; }

        public DefaultProvinceView()
        {
            this.Text = "默认快递设置";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new System.Drawing.Size(460, 200);
            Label lblTemplate = new Label();
            lblTemplate.Text = "快递单模板：";
            lblTemplate.SetBounds(10, 14, 90, 20);
            _cmbTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbTemplate.SetBounds(100, 10, 350, 22);
            _cmbTemplate.SelectedIndexChanged += new EventHandler(cmbTemplate_SelectedIndexChanged);
            Label lblProvinces = new Label();
            lblProvinces.Text = "默认省份（;分隔）：";
            lblProvinces.SetBounds(10, 44, 440, 20);
            _txtProvinces.Multiline = true;
            _txtProvinces.SetBounds(10, 66, 440, 90);
            _btnSave.Text = "保存";
            _btnSave.SetBounds(280, 166, 80, 26);
            _btnSave.Click += new EventHandler(btnSave_Click);
            _btnClose.Text = "关闭";
            _btnClose.SetBounds(370, 166, 80, 26);
            _btnClose.Click += delegate { this.Close(); };
            this.Controls.AddRange(new Control[] { lblTemplate, _cmbTemplate, lblProvinces, _txtProvinces, _btnSave, _btnClose });
        }

        public void showView()
        {
            _templates = Presenter.GetUsesShipTemplate(true);
            _cmbTemplate.Items.Clear();
            foreach (ShipTemplateEntity entity in _templates)
            {
                _cmbTemplate.Items.Add(entity.ShipTemplate.ShipTemplateName);
            }
            if (_cmbTemplate.Items.Count > 0)
            {
                _cmbTemplate.SelectedIndex = 0;
            }
            this.ShowDialog();
        }

        private void cmbTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            _txtProvinces.Text = Presenter.getProvincesById(_templates[_cmbTemplate.SelectedIndex].ShipTemplate.Id);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (_cmbTemplate.SelectedIndex < 0)
            {
                return;
            }
            Presenter.SaveProvinces(_templates[_cmbTemplate.SelectedIndex].ShipTemplate.Id, _txtProvinces.Text.Trim());
            XtraMessageBox.Show("保存成功", "操作提示");
        }
    }
}
