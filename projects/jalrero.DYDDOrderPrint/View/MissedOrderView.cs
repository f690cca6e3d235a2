// MissedOrderView: the dialog that OrderListPresenter.MissedOrderSearchView opens to find the orders of a print batch (InitalView with the
// batches, GetAllCondition: the batch time and the batch indexes typed, e.g. 1,3 or 2-5); no part of any tool holds it, written in the plainest form those calls need.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.DYDDOrderPrint.View
{
    public class MissedOrderView : XtraForm
    {
        private ComboBox cmbPrintTime;
        private TextBox txtPrintIndex;

        public MissedOrderView()
        {
            Text = "漏单查询";
            ClientSize = new Size(340, 130);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "打印批次：", Location = new Point(15, 20), AutoSize = true });
            cmbPrintTime = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(95, 17), Size = new Size(230, 21), DisplayMember = "Name", ValueMember = "Value" };
            Controls.Add(new Label { Text = "批次序号：", Location = new Point(15, 55), AutoSize = true });
            txtPrintIndex = new TextBox { Location = new Point(95, 52), Size = new Size(230, 21) };
            SimpleButton btnOk = new SimpleButton { Text = "查询", Location = new Point(170, 92), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(250, 92), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            Controls.Add(cmbPrintTime);
            Controls.Add(txtPrintIndex);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 加载打印批次
        /// </summary>
        public void InitalView(IList<Bean> printBatchTimes)
        {
            cmbPrintTime.DataSource = new List<Bean>(printBatchTimes);
        }

        /// <summary>
        /// 取得查询条件（未选批次时为null）
        /// </summary>
        public OrderMissedViewEntity GetAllCondition()
        {
            Bean bean = cmbPrintTime.SelectedItem as Bean;
            if (bean == null)
            {
                return null;
            }
            return new OrderMissedViewEntity { printTime = bean.Value, printIndex = txtPrintIndex.Text.Trim() };
        }
    }
}
