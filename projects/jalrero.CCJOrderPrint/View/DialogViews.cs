// The small dialogs of the order list (no part of this tool holds any view): ShipInfoView asks 发货 for the express company and the waybill
// number, SellerNoteView asks 备注 for the seller note and its flag, SenderView asks 添加发货人 for the sender, ShortTitleView asks 商品简称 for the short title; laid out plainly after the
// Weimob tool's dialogs.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.CCJOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.CCJOrderPrint.View
{
    public class ShipInfoView : XtraForm
    {
        private readonly ComboBox cmbCompany = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 200 };
        private readonly TextBox txtLogisticsNo = new TextBox { Width = 200 };

        public ShipInfoView(IList<Bean> companies, string logisticsNo)
        {
            Text = "发货";
            cmbCompany.DataSource = companies;
            txtLogisticsNo.Text = logisticsNo;
            Layout(this, new Control[] { new Label { Text = "物流公司", AutoSize = true }, cmbCompany, new Label { Text = "快递单号", AutoSize = true }, txtLogisticsNo });
        }

        public int CompanyId
        {
            get { return DataConvert.ToInt(cmbCompany.SelectedValue); }
        }

        public string LogisticsNo
        {
            get { return txtLogisticsNo.Text.Trim(); }
        }

        /// <summary>
        /// 一列：各控件，其后确定、取消
        /// </summary>
        internal static void Layout(Form form, Control[] controls)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(10) };
            panel.Controls.AddRange(controls);
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            panel.Controls.Add(ok);
            panel.Controls.Add(cancel);
            form.Controls.Add(panel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.ClientSize = new Size(240, 60 + controls.Length * 28 + 60);
            form.StartPosition = FormStartPosition.CenterParent;
        }
    }

    public class SellerNoteView : XtraForm
    {
        private readonly TextBox txtNote = new TextBox { Width = 200 };
        private readonly NumericUpDown numFlag = new NumericUpDown { Minimum = 0, Maximum = 5, Width = 60 };

        public SellerNoteView(string note, int flag)
        {
            Text = "卖家备注";
            txtNote.Text = note;
            numFlag.Value = flag < 0 || flag > 5 ? 0 : flag;
            ShipInfoView.Layout(this, new Control[] { new Label { Text = "备注", AutoSize = true }, txtNote, new Label { Text = "旗帜(0-5)", AutoSize = true }, numFlag });
        }

        public string Note
        {
            get { return txtNote.Text.Trim(); }
        }

        public int Flag
        {
            get { return (int)numFlag.Value; }
        }
    }

    public class SenderView : XtraForm
    {
        private readonly TextBox txtContact = new TextBox { Width = 200 };
        private readonly TextBox txtProvince = new TextBox { Width = 200 };
        private readonly TextBox txtCity = new TextBox { Width = 200 };
        private readonly TextBox txtDistrict = new TextBox { Width = 200 };
        private readonly TextBox txtStreet = new TextBox { Width = 200 };
        private readonly TextBox txtMobile = new TextBox { Width = 200 };
        private readonly CheckBox chkDefault = new CheckBox { Text = "默认发货人", AutoSize = true, Checked = true };

        public SenderView()
        {
            Text = "添加发货人";
            ShipInfoView.Layout(this, new Control[] { new Label { Text = "联系人", AutoSize = true }, txtContact, new Label { Text = "省", AutoSize = true }, txtProvince,
                new Label { Text = "市", AutoSize = true }, txtCity, new Label { Text = "区", AutoSize = true }, txtDistrict, new Label { Text = "街道地址", AutoSize = true }, txtStreet,
                new Label { Text = "手机", AutoSize = true }, txtMobile, chkDefault });
        }

        public Bill_deliveryAddress Address
        {
            get
            {
                return new Bill_deliveryAddress { Contact = txtContact.Text.Trim(), Province = txtProvince.Text.Trim(), City = txtCity.Text.Trim(), District = txtDistrict.Text.Trim(),
                    Streetaddress = txtStreet.Text.Trim(), Mobile = txtMobile.Text.Trim(), Isdefault = chkDefault.Checked };
            }
        }
    }

    public class ShortTitleView : XtraForm
    {
        private readonly TextBox txtShortTitle = new TextBox { Width = 200 };

        public ShortTitleView()
        {
            Text = "商品简称";
            ShipInfoView.Layout(this, new Control[] { new Label { Text = "简称", AutoSize = true }, txtShortTitle });
        }

        public string ShortTitle
        {
            get { return txtShortTitle.Text.Trim(); }
        }
    }
}
