// ManageDeleveryView: the senders dialog (管理发货人) of ManageDeleveryPresenter; no part of this tool holds it, written in its plainest form
// after the HSQORDER tool's copy (projects/jalrero.BRINERENOrderPrint): the senders (the default marked), a sender's contact, phones, company and
// address to fill, 新增/保存, 删除 and 设为默认.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;

namespace jalrero.DOUYINOrderPrint.View
{
    public class ManageDeleveryView : XtraForm
    {
        private readonly DataGridView dgvSenders = new DataGridView { Location = new Point(12, 12), Size = new Size(560, 160), ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
        private readonly Dictionary<string, TextBox> _fields = new Dictionary<string, TextBox>();
        private Bill_deliveryAddress _current = new Bill_deliveryAddress();

        public IManageDeleveryPresenter Presenter { get; set; }

        /// <summary>
        /// 当前选中的发货人（0：没有）
        /// </summary>
        public int CId
        {
            get { return _current.Id; }
        }

        public ManageDeleveryView()
        {
            Text = "管理发货人";
            ClientSize = new Size(585, 330);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            string[] names = { "发货人", "手机", "电话", "公司", "省", "市", "区", "街道地址", "邮编" };
            foreach (string header in new[] { "发货人", "手机", "电话", "地址", "默认" })
            {
                dgvSenders.Columns.Add(header, header);
            }
            Controls.Add(dgvSenders);
            for (int i = 0; i < names.Length; i++)
            {
                TextBox box = new TextBox { Location = new Point(70 + (i % 3) * 170, 182 + (i / 3) * 30), Width = 100 };
                _fields.Add(names[i], box);
                Controls.Add(new Label { Text = names[i], Location = new Point(12 + (i % 3) * 170, 186 + (i / 3) * 30), AutoSize = true });
                Controls.Add(box);
            }
            SimpleButton btnNew = new SimpleButton { Text = "新增", Location = new Point(180, 290), Size = new Size(75, 25) };
            SimpleButton btnSave = new SimpleButton { Text = "保存", Location = new Point(263, 290), Size = new Size(75, 25) };
            SimpleButton btnDelete = new SimpleButton { Text = "删除", Location = new Point(346, 290), Size = new Size(75, 25) };
            SimpleButton btnDefault = new SimpleButton { Text = "设为默认", Location = new Point(429, 290), Size = new Size(75, 25) };
            SimpleButton btnClose = new SimpleButton { Text = "关闭", Location = new Point(512, 290), Size = new Size(60, 25), DialogResult = DialogResult.Cancel };
            btnNew.Click += delegate { Show(new Bill_deliveryAddress()); };
            btnSave.Click += btnSave_Click;
            btnDelete.Click += delegate
            {
                if (_current.Id > 0)
                {
                    Presenter.Delete(_current.Id);
                    BindView(Presenter.GetBillDeliveryAddressesList());
                }
            };
            btnDefault.Click += delegate
            {
                if (_current.Id > 0)
                {
                    Presenter.SetDefult(_current.Id);
                    BindView(Presenter.GetBillDeliveryAddressesList());
                }
            };
            dgvSenders.SelectionChanged += delegate
            {
                if (dgvSenders.SelectedRows.Count == 1 && dgvSenders.SelectedRows[0].Tag != null)
                {
                    Show((Bill_deliveryAddress)dgvSenders.SelectedRows[0].Tag);
                }
            };
            Controls.AddRange(new Control[] { btnNew, btnSave, btnDelete, btnDefault, btnClose });
        }

        public void BindView(IList<Bill_deliveryAddress> senders)
        {
            dgvSenders.Rows.Clear();
            foreach (Bill_deliveryAddress sender in senders)
            {
                int row = dgvSenders.Rows.Add(sender.Contact, sender.Mobile, sender.Telephone, sender.Province + sender.City + sender.District + sender.Streetaddress, sender.Isdefault ? "默认" : string.Empty);
                dgvSenders.Rows[row].Tag = sender;
            }
            if (senders.Count == 0)
            {
                Show(new Bill_deliveryAddress());
            }
        }

        private void Show(Bill_deliveryAddress sender)
        {
            _current = sender;
            _fields["发货人"].Text = sender.Contact;
            _fields["手机"].Text = sender.Mobile;
            _fields["电话"].Text = sender.Telephone;
            _fields["公司"].Text = sender.Companyname;
            _fields["省"].Text = sender.Province;
            _fields["市"].Text = sender.City;
            _fields["区"].Text = sender.District;
            _fields["街道地址"].Text = sender.Streetaddress;
            _fields["邮编"].Text = sender.Zip;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (_fields["发货人"].Text.Trim().Length == 0)
            {
                XtraMessageBox.Show("请填写发货人！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (_current.Id <= 0)
            {
                // A sender typed in here belongs to no shop (the sender lists show it as 本地发货人).
                _current.Shopid = 0;
            }
            _current.Contact = _fields["发货人"].Text.Trim();
            _current.Deliveryname = _current.Contact;
            _current.Mobile = _fields["手机"].Text.Trim();
            _current.Telephone = _fields["电话"].Text.Trim();
            _current.Companyname = _fields["公司"].Text.Trim();
            _current.Province = _fields["省"].Text.Trim();
            _current.City = _fields["市"].Text.Trim();
            _current.District = _fields["区"].Text.Trim();
            _current.Streetaddress = _fields["街道地址"].Text.Trim();
            _current.Zip = _fields["邮编"].Text.Trim();
            _current.Modifytime = DateTime.Now;
            Presenter.OnUpdateOrInsertDeliveryAddresses(_current);
            BindView(Presenter.GetBillDeliveryAddressesList());
        }
    }
}
