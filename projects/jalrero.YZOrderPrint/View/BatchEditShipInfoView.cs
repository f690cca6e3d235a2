// BatchEditShipInfoView: the 批量设置快递 dialog of the ship dialog (one courier for the orders that have none); no part of this tool holds
// it, written plain after the PDD order tool's copy (part 236), the members BatchSendItemView reads.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.YZOrderPrint.View
{
    public class BatchEditShipInfoView : XtraForm
    {
        private readonly ComboBox cmbShipTemplate = new ComboBox { Location = new Point(90, 18), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly IList<Bill_order> listOrder;

        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; set; }

        /// <summary>
        /// 订单号 -> 设好运单号的订单
        /// </summary>
        public Dictionary<string, IList<Bill_order>> dicOrderCodeAndOrder = new Dictionary<string, IList<Bill_order>>();

        public string errorMsg = string.Empty;

        public BatchEditShipInfoView(IList<Bill_order> listOrder)
        {
            this.listOrder = listOrder;
            Text = "批量设置快递";
            ClientSize = new Size(320, 95);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "快递公司", Location = new Point(20, 21), AutoSize = true });
            Controls.Add(cmbShipTemplate);
            Controls.Add(new SimpleButton { Text = "确定", Location = new Point(120, 58), Size = new Size(75, 25), DialogResult = DialogResult.OK });
            Icon = ToolServer.ToolBoxIcon;
        }

        public void BindShipTemplate()
        {
            cmbShipTemplate.DisplayMember = "Shipcompanyname";
            cmbShipTemplate.ValueMember = "Shipcompanyid";
            cmbShipTemplate.DataSource = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
        }
    }
}
