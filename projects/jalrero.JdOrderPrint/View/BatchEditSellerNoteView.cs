// BatchEditSellerNoteView: the 修改备注 dialog of the order list (the seller's note and its flag colour for the selected orders);
// no part of this tool holds it, written plain from BatchEditSellerNotePresenter's calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.DbEntity.Enum;
using jalrero.JdOrderPrint.Presenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.View
{
    public class BatchEditSellerNoteView : XtraForm
    {
        private readonly TextBox txtRemark = new TextBox { Location = new Point(80, 15), Size = new Size(300, 80), Multiline = true };
        private readonly ComboBox cmbFlag = new ComboBox { Location = new Point(80, 105), Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };

        public BatchEditSellerNotePresenter Presenter { get; set; }

        public BatchEditSellerNoteView()
        {
            Text = "修改备注";
            ClientSize = new Size(400, 180);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "卖家备注", Location = new Point(15, 18), AutoSize = true });
            Controls.Add(new Label { Text = "旗帜", Location = new Point(15, 108), AutoSize = true });
            Controls.Add(txtRemark);
            Controls.Add(cmbFlag);
            for (int flag = (int)RemarkColorEnum.Gray; flag <= (int)RemarkColorEnum.Purple; flag++)
            {
                cmbFlag.Items.Add(RemarkColorGetter.GetRemarkColorByEnum((RemarkColorEnum)flag));
            }
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new Point(210, 142), Size = new Size(75, 25) };
            btnOk.Click += btnOk_Click;
            Controls.Add(btnOk);
            Controls.Add(new SimpleButton { Text = "取消", Location = new Point(300, 142), Size = new Size(75, 25), DialogResult = DialogResult.Cancel });
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 单个订单时带出它现有的备注与旗帜
        /// </summary>
        public void InitialView(Bill_order order)
        {
            txtRemark.Text = order == null ? string.Empty : order.Orderremark;
            cmbFlag.SelectedIndex = order == null ? 0 : Math.Max(0, Math.Min(order.Orderremarkflag, cmbFlag.Items.Count - 1));
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string errors = Presenter.OnUpdateRemark(txtRemark.Text.Trim(), cmbFlag.SelectedIndex);
            if (errors.Length > 0)
            {
                XtraMessageBox.Show(errors, "修改备注失败");
            }
            DialogResult = DialogResult.OK;
        }
    }
}
