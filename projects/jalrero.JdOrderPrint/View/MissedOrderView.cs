// MissedOrderView: the 漏打订单查询 dialog of the order list (a print batch and the print numbers, as a list "1,3" or a range "1-5");
// no part of any order tool holds it, written from OrderListPresenter.MissedOrderSearchView in its plainest form.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.JdOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.View
{
    public class MissedOrderView : XtraForm
    {
        private readonly ComboBox cmbPrintTime = new ComboBox { Location = new Point(100, 18), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value" };
        private readonly TextBox txtPrintIndex = new TextBox { Location = new Point(100, 50), Width = 200 };

        public MissedOrderView()
        {
            Text = "漏打订单查询";
            ClientSize = new Size(330, 125);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "打印批次", Location = new Point(20, 21), AutoSize = true });
            Controls.Add(new Label { Text = "打印序号", Location = new Point(20, 53), AutoSize = true });
            Controls.Add(cmbPrintTime);
            Controls.Add(txtPrintIndex);
            Controls.Add(new SimpleButton { Text = "查询", Location = new Point(120, 88), Size = new Size(75, 25), DialogResult = DialogResult.OK });
            Icon = ToolServer.ToolBoxIcon;
        }

        public void InitalView(IList<Bean> printBatchTimes)
        {
            cmbPrintTime.DataSource = printBatchTimes;
        }

        public OrderMissedViewEntity GetAllCondition()
        {
            return new OrderMissedViewEntity { printTime = DataConvert.ToString(cmbPrintTime.SelectedValue), printIndex = txtPrintIndex.Text.Trim() };
        }
    }
}
