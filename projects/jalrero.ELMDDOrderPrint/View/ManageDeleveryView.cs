// ManageDeleveryView: the sender addresses (发货地址) that ManageDeleveryPresenter keeps; no part of this tool holds it, written plainly: the
// addresses, and one address's shop and fields to add (新增) or change (保存), 删除, 设为默认 and 关闭.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.ELMDDOrderPrint.View
{
    public class ManageDeleveryView : XtraForm
    {
        private readonly DataGridView dgvAddress = new DataGridView
        {
            Location = new Point(10, 10), Size = new Size(700, 220), AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 150 };
        private readonly TextBox txtContact = new TextBox(), txtMobile = new TextBox(), txtProvince = new TextBox(), txtCity = new TextBox(), txtDistrict = new TextBox(), txtStreet = new TextBox { Width = 240 };

        public IManageDeleveryPresenter Presenter { get; set; }

        public ManageDeleveryView()
        {
            Text = "发货地址";
            ClientSize = new Size(720, 340);
            StartPosition = FormStartPosition.CenterParent;
            foreach (string header in new[] { "默认", "网店", "发货人", "手机", "地址" })
            {
                dgvAddress.Columns.Add(header, header);
            }
            dgvAddress.SelectionChanged += (s, e) => ShowAddress();
            Controls.Add(dgvAddress);
            Row(240, "网店", cmbShop, "发货人", txtContact, "手机", txtMobile);
            Row(270, "省", txtProvince, "市", txtCity, "区", txtDistrict);
            Row(300, "详细地址", txtStreet, NewButton("新增", (s, e) => Save(new Bill_deliveryAddress())), NewButton("保存", (s, e) => OnSelected(address => Save(address))),
                NewButton("删除", (s, e) => OnSelected(address => Presenter.Delete(address.Id))), NewButton("设为默认", (s, e) => OnSelected(address => Presenter.SetDefult(address.Id))),
                NewButton("关闭", (s, e) => Close()));
            Icon = ToolServer.ToolBoxIcon;
        }

        private static SimpleButton NewButton(string text, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Text = text, Size = new Size(65, 25) };
            button.Click += click;
            return button;
        }

        private void Row(int y, params object[] captionsAndBoxes)
        {
            FlowLayoutPanel row = new FlowLayoutPanel { Location = new Point(10, y), Size = new Size(700, 30) };
            foreach (object item in captionsAndBoxes)
            {
                row.Controls.Add(item as Control ?? new Label { Text = (string)item, AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            }
            Controls.Add(row);
        }

        /// <summary>
        /// 网店与发货地址列表
        /// </summary>
        public void BindView()
        {
            cmbShop.DataSource = Presenter.GetSysShop();
            dgvAddress.Rows.Clear();
            foreach (Bill_deliveryAddress address in Presenter.GetAddresses())
            {
                BeanWithImg shop = ((System.Collections.Generic.IList<BeanWithImg>)cmbShop.DataSource).FirstOrDefault(b => b.Value == address.Shopid.ToString());
                int row = dgvAddress.Rows.Add(address.Isdefault ? "是" : "", shop == null ? "" : shop.Name, address.Contact, address.Mobile,
                    address.Province + address.City + address.District + address.Streetaddress);
                dgvAddress.Rows[row].Tag = address;
            }
        }

        private Bill_deliveryAddress Selected
        {
            get { return dgvAddress.CurrentRow == null ? null : dgvAddress.CurrentRow.Tag as Bill_deliveryAddress; }
        }

        private void ShowAddress()
        {
            if (Selected != null)
            {
                cmbShop.SelectedValue = Selected.Shopid.ToString();
                txtContact.Text = Selected.Contact;
                txtMobile.Text = Selected.Mobile;
                txtProvince.Text = Selected.Province;
                txtCity.Text = Selected.City;
                txtDistrict.Text = Selected.District;
                txtStreet.Text = Selected.Streetaddress;
            }
        }

        private void OnSelected(Action<Bill_deliveryAddress> action)
        {
            if (Selected == null)
            {
                XtraMessageBox.Show("请选择发货地址！", "提示信息");
                return;
            }
            action(Selected);
            BindView();
        }

        /// <summary>
        /// 写入填好的网店、发货人与地址（发货人与详细地址必填）
        /// </summary>
        private void Save(Bill_deliveryAddress address)
        {
            if (txtContact.Text.Trim().Length == 0 || txtStreet.Text.Trim().Length == 0)
            {
                XtraMessageBox.Show("请填写发货人和详细地址！", "提示信息");
                return;
            }
            address.Shopid = DataConvert.ToInt(cmbShop.SelectedValue);
            address.Contact = txtContact.Text.Trim();
            address.Mobile = txtMobile.Text.Trim();
            address.Province = txtProvince.Text.Trim();
            address.City = txtCity.Text.Trim();
            address.District = txtDistrict.Text.Trim();
            address.Streetaddress = txtStreet.Text.Trim();
            address.Modifytime = DateTime.Now;
            Presenter.Save(address);
            BindView();
        }
    }
}
