// AddDeliveryMappingVIew: the add/edit form of a delivery mapping (配送匹配: 推荐配送编码 -> 快递) that DeliveryMappingView opens; no part of any
// order tool holds it, written in its plainest form from its callers (id, code, ship company id/name, child type; Presenter).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderPrint.View
{
    public class AddDeliveryMappingVIew : XtraForm
    {
        private readonly int _id;
        private readonly int _shipCompanyId;
        private readonly TextBox txtDeliveryCps = new TextBox { Location = new Point(110, 15), Size = new Size(220, 21) };
        private readonly TextBox txtShipCompanyName = new TextBox { Location = new Point(110, 45), Size = new Size(220, 21) };
        private readonly TextBox txtChildType = new TextBox { Location = new Point(110, 75), Size = new Size(220, 21) };

        public IDeliveryMappingPresenter Presenter { get; set; }

        public AddDeliveryMappingVIew(int id, string deliveryCps, int shipCompanyId, string shipCompanyName, string childType)
        {
            _id = id;
            _shipCompanyId = shipCompanyId;
            Text = id > 0 ? "编辑配送匹配" : "新增配送匹配";
            ClientSize = new Size(345, 145);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            txtDeliveryCps.Text = deliveryCps;
            txtShipCompanyName.Text = shipCompanyName;
            txtChildType.Text = childType;
            Controls.Add(new Label { Text = "推荐配送编码", Location = new Point(12, 18), AutoSize = true });
            Controls.Add(new Label { Text = "快递公司", Location = new Point(12, 48), AutoSize = true });
            Controls.Add(new Label { Text = "快递类型", Location = new Point(12, 78), AutoSize = true });
            Controls.Add(txtDeliveryCps);
            Controls.Add(txtShipCompanyName);
            Controls.Add(txtChildType);
            SimpleButton btnOk = new SimpleButton { Text = "保存", Location = new Point(170, 110), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(255, 110), Size = new Size(75, 25) };
            btnOk.Click += btnOk_Click;
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Icon = ToolServer.ToolBoxIcon;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string deliveryCps = txtDeliveryCps.Text.Trim();
            if (string.IsNullOrEmpty(deliveryCps) || string.IsNullOrEmpty(txtShipCompanyName.Text.Trim()))
            {
                XtraMessageBox.Show("请输入推荐配送编码和快递公司！", "提示信息");
                return;
            }
            if (Presenter.GetDeliveryIsRepeat(_id, deliveryCps))
            {
                XtraMessageBox.Show("该推荐配送编码已经设置过！", "提示信息");
                return;
            }
            User_deliveryMapping mapping = (_id > 0 ? Presenter.GetDeliveryMappingById(_id) : null) ?? new User_deliveryMapping();
            // The download looks codes up in upper case.
            mapping.DeliveryCps = deliveryCps.ToUpper();
            mapping.ShipCompanyId = _shipCompanyId;
            mapping.ShipCompanyName = txtShipCompanyName.Text.Trim();
            mapping.ChildType = txtChildType.Text.Trim();
            Presenter.UpdateOrInsertDeliveryMapping(mapping);
            DialogResult = DialogResult.OK;
        }
    }
}
