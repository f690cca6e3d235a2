// ManageDeleveryView: this tool's copy of the Kuaishou tool's view of the same name (with its AddAddressView), for ManageDeleveryPresenter (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.SnOrderPrint.View
{
    public class ManageDeleveryView : XtraForm
    {
        private readonly DataGridView dgvAddress = new DataGridView
        {
            Location = new Point(10, 10), Size = new Size(700, 300), AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private readonly SimpleButton btnOk = new SimpleButton { Text = "选择", Location = new Point(550, 320), Size = new Size(75, 25) };

        public IManageDeleveryPresenter Presenter { get; set; }

        /// <summary>
        /// 选中的发货人编号（选择模式下确定后读取）
        /// </summary>
        public int CId { get; private set; }

        public ManageDeleveryView()
        {
            Text = "管理发货人";
            ClientSize = new Size(720, 355);
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            foreach (string[] column in new[] { new[] { "Id", "编号" }, new[] { "Isdefault", "默认" }, new[] { "Contact", "发货人" }, new[] { "Mobile", "手机" }, new[] { "Telephone", "电话" }, new[] { "Address", "地址" }, new[] { "Companyname", "公司" } })
            {
                dgvAddress.Columns.Add(column[0], column[1]);
            }
            dgvAddress.Columns["Id"].Visible = false;
            Controls.Add(dgvAddress);
            AddButton("新增", 10, delegate { EditAddress(0); });
            AddButton("修改", 95, delegate { if (SelectedId > 0) EditAddress(SelectedId); });
            AddButton("删除", 180, btnDelete_Click);
            AddButton("设为默认", 265, delegate { if (SelectedId > 0) { Presenter.SetDefult(SelectedId); Presenter.Refresh(); } });
            AddButton("从网店下载", 350, delegate { Presenter.OnDownloadDelevery(Presenter.GetSysShop()); });
            btnOk.Click += btnOk_Click;
            Controls.Add(btnOk);
            AddButton("关闭", 635, delegate { DialogResult = DialogResult.Cancel; });
            dgvAddress.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0 && btnOk.Visible) btnOk_Click(sender, e); };
            Icon = ToolServer.ToolBoxIcon;
        }

        private void AddButton(string text, int x, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Text = text, Location = new Point(x, 320), Size = new Size(75, 25) };
            button.Click += click;
            Controls.Add(button);
        }

        private int SelectedId
        {
            get { return dgvAddress.CurrentRow == null ? 0 : DataConvert.ToInt(dgvAddress.CurrentRow.Cells["Id"].Value); }
        }

        /// <summary>
        /// 绑定发货人列表；isPicking为true时是选择发货人（显示“选择”按钮）
        /// </summary>
        public void BindView(IList<Bill_deliveryAddress> addresses, bool isPicking)
        {
            btnOk.Visible = isPicking;
            dgvAddress.Rows.Clear();
            if (addresses == null)
            {
                return;
            }
            foreach (Bill_deliveryAddress address in addresses)
            {
                dgvAddress.Rows.Add(address.Id, address.Isdefault ? "是" : "", address.Contact, address.Mobile, address.Telephone,
                    address.Province + address.City + address.District + address.Streetaddress, address.Companyname);
            }
        }

        private void EditAddress(int id)
        {
            using (AddAddressView view = new AddAddressView(id) { Presenter = Presenter })
            {
                if (view.ShowDialog() == DialogResult.OK)
                {
                    Presenter.Refresh();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (SelectedId <= 0 || XtraMessageBox.Show("确定要删除选中的发货人吗？", "操作提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            Presenter.Delete(SelectedId);
            Presenter.Refresh();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (SelectedId <= 0)
            {
                XtraMessageBox.Show("请选择发货人！", "提示信息");
                return;
            }
            CId = SelectedId;
            DialogResult = DialogResult.OK;
        }
    }

    public class AddAddressView : XtraForm
    {
        private readonly int _id;
        private readonly Dictionary<string, TextBox> _boxes = new Dictionary<string, TextBox>();
        private readonly CheckBox chkDefault = new CheckBox { Text = "设为默认发货人", AutoSize = true };

        public IManageDeleveryPresenter Presenter { get; set; }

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
                // A sender typed in here belongs to no shop (the sender lists show it as 本地发货人).
                address.Shopid = 0;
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
