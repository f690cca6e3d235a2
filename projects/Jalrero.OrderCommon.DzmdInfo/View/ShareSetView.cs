// The share-set window that WayBillCodeSharePresenter.StartToSet/EditShareSet opens (no part holds it): the courier, the shop's sending address of it
// (the courier's addresses as the presenter reads them), the user it is shared with and the count.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class ShareSetView : XtraForm
    {
        private readonly ComboBox cmbShipCompany;
        private readonly ComboBox cmbAddress;
        private readonly TextBox txtUserName;
        private readonly TextBox txtQuantity;
        private DZMDShareInfo _info;

        public IWayBillCodeSharePresenter Presenter;

        public ShareSetView()
        {
            this.Text = "共享设置";
            this.ClientSize = new Size(380, 200);
            this.StartPosition = FormStartPosition.CenterParent;
            cmbShipCompany = AddRow<ComboBox>("快递公司", 12);
            cmbAddress = AddRow<ComboBox>("发货地址", 44);
            txtUserName = AddRow<TextBox>("共享给(用户名)", 76);
            txtQuantity = AddRow<TextBox>("共享数量", 108);
            cmbShipCompany.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAddress.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbShipCompany.SelectedIndexChanged += (s, e) => LoadAddress();
            Button save = new Button { Name = "btnSave", Text = "保存", Location = new Point(150, 150), Width = 80 };
            save.Click += (s, e) => Save();
            this.Controls.Add(save);
        }

        private T AddRow<T>(string label, int top) where T : Control, new()
        {
            this.Controls.Add(new Label { Text = label, Location = new Point(12, top + 3), AutoSize = true });
            T control = new T { Location = new Point(120, top), Width = 240 };
            this.Controls.Add(control);
            return control;
        }

        public void IntialView()
        {
            _info = new DZMDShareInfo();
            txtUserName.Text = string.Empty;
            txtQuantity.Text = string.Empty;
            LoadShipCompany(null);
        }

        public void Edit(DZMDShareInfo info)
        {
            _info = info;
            txtUserName.Text = info.Sszgusername;
            txtQuantity.Text = info.Totalquantity;
            LoadShipCompany(info.Kdcode);
        }

        private void LoadShipCompany(string selected)
        {
            List<Bean> companies = Presenter.GetShipCompanyIds();
            companies.RemoveAll(p => p.Value == "-1");
            cmbShipCompany.DisplayMember = "Name";
            cmbShipCompany.ValueMember = "Value";
            cmbShipCompany.DataSource = companies;
            if (!string.IsNullOrEmpty(selected))
            {
                cmbShipCompany.SelectedValue = selected;
            }
            LoadAddress();
        }

        private void LoadAddress()
        {
            cmbAddress.DataSource = null;
            int shipCompanyId = DataConvert.ToInt(cmbShipCompany.SelectedValue);
            if (shipCompanyId <= 0 || _info == null)
            {
                return;
            }
            cmbAddress.DisplayMember = "Name";
            cmbAddress.DataSource = Presenter.GetCNShareAddress(_info.Mallid == null ? 0 : DataConvert.ToInt(_info.Mallid), shipCompanyId);
        }

        private void Save()
        {
            ShareBean address = cmbAddress.SelectedItem as ShareBean;
            if (address == null || string.IsNullOrEmpty(txtUserName.Text.Trim()))
            {
                XtraMessageBox.Show("请选择发货地址并填写共享用户", "提示");
                return;
            }
            _info.Kdcode = DataConvert.ToString(cmbShipCompany.SelectedValue);
            _info.Wdid = address.Value.BranchCode;
            _info.Province = address.Value.Province;
            _info.City = address.Value.City;
            _info.District = address.Value.Area;
            _info.Street = address.Value.Street;
            _info.Detailaddress = address.Value.Address;
            _info.Sszgusername = txtUserName.Text.Trim();
            _info.Totalquantity = txtQuantity.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
            Presenter.RefreshShareShowView();
        }
    }
}
