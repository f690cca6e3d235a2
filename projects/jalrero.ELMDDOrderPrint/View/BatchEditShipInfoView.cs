// BatchEditShipInfoView: the ship dialog's 批量修改 (one courier for all its orders; the chosen one becomes the template presenter's current
// template, kept for the next time, as part 236 keeps it); no part of this tool holds it, as the Douyin factory and Pinduoduo factory tools'
// (written plain after the JD tool's copy).
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.ELMDDOrderPrint.View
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
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new Point(120, 58), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            btnOk.Click += delegate
            {
                DataRowView row = cmbShipTemplate.SelectedItem as DataRowView;
                if (row != null)
                {
                    ShipTmpAndLogisticNoPresenter.ShipTemplate = new Sys_shipTemplate { Shipcompanyid = DataConvert.ToInt(row["Shipcompanyid"]), Shipcompanyname = row["Shipcompanyname"].ToString() };
                    ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", row["Shipcompanyid"].ToString());
                }
            };
            Controls.Add(btnOk);
            Icon = ToolServer.ToolBoxIcon;
        }

        public void BindShipTemplate()
        {
            cmbShipTemplate.DisplayMember = "Shipcompanyname";
            cmbShipTemplate.ValueMember = "Shipcompanyid";
            cmbShipTemplate.DataSource = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
            int shipCompanyId = DataConvert.ToInt(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", "0"));
            if (shipCompanyId > 0)
            {
                cmbShipTemplate.SelectedValue = shipCompanyId;
            }
        }
    }
}
