// MissedOrderView: no part of this tool holds it; written after the Amazon tool's MissedOrderView (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// The 漏打订单 window that OrderListPresenter opens (no part holds it): the print batch (print time) and the page numbers to look up
// ("3", "1,4,7" or "2-5"), handed back by GetAllCondition.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.TalvoVia.DbEntity.ViewEntity;
using Renrafen.CommonUtil;

namespace jalrero.TalvoVia.View
{
    public class MissedOrderView : XtraForm
    {
        private readonly ComboBox cmbPrintTime;
        private readonly TextBox txtPrintIndex;

        public MissedOrderView()
        {
            this.Text = "查询漏打订单";
            this.ClientSize = new Size(320, 130);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(new Label { Text = "打印批次", Location = new Point(15, 18), AutoSize = true });
            cmbPrintTime = new ComboBox { Name = "cmbPrintTime", Location = new Point(90, 15), Width = 210, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value" };
            this.Controls.Add(cmbPrintTime);
            this.Controls.Add(new Label { Text = "页码", Location = new Point(15, 53), AutoSize = true });
            txtPrintIndex = new TextBox { Name = "txtPrintIndex", Location = new Point(90, 50), Width = 210 };
            this.Controls.Add(txtPrintIndex);
            this.Controls.Add(new Button { Name = "btnOK", Text = "查询", Location = new Point(120, 90), Width = 80, DialogResult = DialogResult.OK });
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
