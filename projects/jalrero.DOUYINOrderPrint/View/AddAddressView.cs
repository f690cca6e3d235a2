// AddAddressView: the sender editor that ChooseDiffPeopleView (part 223) opens; no part of this tool holds it: this tool's copy of the Beibei tool's
// (projects/jalrero.BBOrderPrint/View/ManageDeleveryView.cs), in its plainest form: a sender's fields, 设为默认, 保存 through ManageDeleveryPresenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.DOUYINOrderPrint.View
{
    public class AddAddressView : XtraForm
    {
        private readonly int _id;
        private readonly int _shopId;
        private readonly Dictionary<string, TextBox> _boxes = new Dictionary<string, TextBox>();
        private readonly CheckBox chkDefault = new CheckBox { Text = "设为默认发货人", AutoSize = true };

        public IManageDeleveryPresenter Presenter { get; set; }

        /// <summary>
        /// The form as the sender choice (ChooseDiffPeopleView) opens it: a sender of the given shop (0: no shop), its name in the title;
        /// the platform it passes (sysId) decides nothing here.
        /// </summary>
        public AddAddressView(int id, string shopName, int sysId, int shopId)
            : this(id)
        {
            _shopId = shopId;
            if (!string.IsNullOrEmpty(shopName))
            {
                Text += "（" + shopName + "）";
            }
        }

        public AddAddressView(int id)
        {
            _id = id;
            Text = id > 0 ? "修改发货人" : "新增发货人";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            int y = 12;
            foreach (string[] field in new[] { new[] { "Contact", "发货人*" }, new[] { "Mobile", "手机" }, new[] { "Telephone", "电话" }, new[] { "Province", "省" }, new[] { "City", "市" },
                                               new[] { "District", "区/县" }, new[] { "Streetaddress", "详细地址" }, new[] { "Zip", "邮编" }, new[] { "Companyname", "公司名称" }, new[] { "Remark", "备注" } })
            {
                Controls.Add(new Label { Text = field[1], Location = new Point(12, y + 3), AutoSize = true });
                TextBox box = new TextBox { Location = new Point(90, y), Size = new Size(260, 21) };
                _boxes[field[0]] = box;
                Controls.Add(box);
                y += 28;
            }
            chkDefault.Location = new Point(90, y);
            Controls.Add(chkDefault);
            SimpleButton btnOk = new SimpleButton { Text = "保存", Location = new Point(190, y + 30), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(275, y + 30), Size = new Size(75, 25) };
            btnOk.Click += btnOk_Click;
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            ClientSize = new Size(365, y + 65);
            Icon = ToolServer.ToolBoxIcon;
            Load += AddAddressView_Load;
        }

        private void AddAddressView_Load(object sender, EventArgs e)
        {
            Bill_deliveryAddress address = _id > 0 ? Presenter.GetBillDeliveryAddress(_id) : null;
            if (address == null)
            {
                return;
            }
            _boxes["Contact"].Text = address.Contact;
            _boxes["Mobile"].Text = address.Mobile;
            _boxes["Telephone"].Text = address.Telephone;
            _boxes["Province"].Text = address.Province;
            _boxes["City"].Text = address.City;
            _boxes["District"].Text = address.District;
            _boxes["Streetaddress"].Text = address.Streetaddress;
            _boxes["Zip"].Text = address.Zip;
            _boxes["Companyname"].Text = address.Companyname;
            _boxes["Remark"].Text = address.Remark;
            chkDefault.Checked = address.Isdefault;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_boxes["Contact"].Text.Trim()))
            {
                XtraMessageBox.Show("请输入发货人！", "提示信息");
                return;
            }
            Bill_deliveryAddress address = (_id > 0 ? Presenter.GetBillDeliveryAddress(_id) : null) ?? new Bill_deliveryAddress();
            if (_id <= 0)
            {
                // A sender typed in here belongs to the shop it was opened for, else to no shop (the sender lists show it as 本地发货人).
                address.Shopid = _shopId;
            }
            address.Contact = _boxes["Contact"].Text.Trim();
            address.Deliveryname = address.Contact;
            address.Mobile = _boxes["Mobile"].Text.Trim();
            address.Telephone = _boxes["Telephone"].Text.Trim();
            address.Province = _boxes["Province"].Text.Trim();
            address.City = _boxes["City"].Text.Trim();
            address.District = _boxes["District"].Text.Trim();
            address.Streetaddress = _boxes["Streetaddress"].Text.Trim();
            address.Zip = _boxes["Zip"].Text.Trim();
            address.Companyname = _boxes["Companyname"].Text.Trim();
            address.Remark = _boxes["Remark"].Text.Trim();
            address.Isdefault = chkDefault.Checked;
            address.Modifytime = DateTime.Now;
            Presenter.OnUpdateOrInsertDeliveryAddresses(address);
            if (address.Isdefault && address.Id > 0)
            {
                Presenter.SetDefult(address.Id);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
