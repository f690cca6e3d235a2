// BatchEditPrintInfoView: the print-information dialog (打印信息) of BatchEditPrintInfoPresenter; no part of this tool holds it, written in its
// plainest form after the Pinduoduo tool's view of the same name (part 236) with the controls its presenter touches: the express-slip
// template (its courier) for all chosen orders and each order's waybill number, saved with 保存.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.XPOrderPrint.View
{
    public class BatchEditPrintInfoView : XtraForm
    {
        private readonly ComboBox cmbTemplate = new ComboBox { Location = new Point(80, 10), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "ShipTemplateName" };
        private readonly DataGridView dgvOrders = new DataGridView { Location = new Point(10, 45), Size = new Size(620, 250), AllowUserToAddRows = false, RowHeadersVisible = false };
        private IList<Bill_order> _billOrdersList;

        public BatchEditPrintInfoView()
        {
            Text = "修改打印信息";
            ClientSize = new Size(640, 340);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Icon = ToolServer.ToolBoxIcon;
            foreach (string column in new[] { "订单编号", "商品", "收货人", "快递公司", "运单号" })
            {
                dgvOrders.Columns.Add(column, column);
                dgvOrders.Columns[column].ReadOnly = column != "运单号";
            }
            SimpleButton btnSave = new SimpleButton { Text = "保存", Location = new Point(460, 305), Size = new Size(80, 25) };
            btnSave.Click += btnSave_Click;
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(550, 305), Size = new Size(80, 25) };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Controls.AddRange(new Control[] { new Label { Text = "快递单模板", Location = new Point(10, 13), AutoSize = true }, cmbTemplate, dgvOrders, btnSave, btnCancel });
        }

        public IBatchEditPrintInfoPresenter Presenter { get; set; }

        public void BindView(IList<Bill_order> billOrdersList, Dictionary<int, string> orderCodeProductName)
        {
            _billOrdersList = billOrdersList;
            cmbTemplate.DataSource = Presenter.GetSysShipTemplatesList();
            dgvOrders.Rows.Clear();
            foreach (Bill_order order in billOrdersList)
            {
                string productName = orderCodeProductName != null && orderCodeProductName.ContainsKey(order.Id) ? orderCodeProductName[order.Id] : order.Productname;
                dgvOrders.Rows.Add(order.Ordercode, productName, order.Receivername, order.Logisticscompany, order.Logisticsno);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Sys_shipTemplate template = cmbTemplate.SelectedItem as Sys_shipTemplate;
            if (template == null)
            {
                XtraMessageBox.Show("请选择快递单模板！", "提示");
                return;
            }
            dgvOrders.EndEdit();
            for (int i = 0; i < _billOrdersList.Count; i++)
            {
                Bill_order order = _billOrdersList[i];
                order.Logisticsprinttmpid = template.Id;
                order.Logisticsprinttmpname = template.ShipTemplateName;
                order.Logisticscompanyid = template.Shipcompanyid;
                order.Logisticscompany = template.Shipcompanyname;
                order.Logisticsno = Convert.ToString(dgvOrders.Rows[i].Cells["运单号"].Value).Trim();
            }
            Presenter.OnUpdateBill(_billOrdersList);
            DialogResult = DialogResult.OK;
        }
    }
}
