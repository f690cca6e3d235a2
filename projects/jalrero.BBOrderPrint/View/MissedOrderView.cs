// MissedOrderView: the order list's 批次打印校验 dialog (InitalView(print batches), ShowDialog, GetAllCondition: the batch time and the order
// indexes "1,3" or "2-5"); no part of any order tool holds it, written from those calls in its plainest form.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;

namespace jalrero.BBOrderPrint.View
{
    public class MissedOrderView : XtraForm
    {
        private ComboBox cmbPrintTime;
        private TextBox txtPrintIndex;

        public MissedOrderView()
        {
            Text = "批次打印校验";
            ClientSize = new Size(340, 120);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "打印批次：", Location = new Point(12, 15), AutoSize = true });
            cmbPrintTime = new ComboBox { Location = new Point(90, 12), Width = 235, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value" };
            Controls.Add(new Label { Text = "序号：", Location = new Point(12, 48), AutoSize = true });
            txtPrintIndex = new TextBox { Location = new Point(90, 45), Width = 235 };
            SimpleButton btnOk = new SimpleButton { Text = "查询", Location = new Point(250, 82), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            Controls.Add(cmbPrintTime);
            Controls.Add(txtPrintIndex);
            Controls.Add(btnOk);
            Icon = ToolServer.ToolBoxIcon;
        }

        public void InitalView(IList<Bean> printTimes)
        {
            cmbPrintTime.DataSource = printTimes;
        }

        public OrderListSearchConditionEntity GetAllCondition()
        {
            OrderListSearchConditionEntity condition = new OrderListSearchConditionEntity();
            condition.printTime = cmbPrintTime.SelectedValue == null ? string.Empty : cmbPrintTime.SelectedValue.ToString();
            condition.printIndex = txtPrintIndex.Text.Trim();
            return condition;
        }
    }
}
