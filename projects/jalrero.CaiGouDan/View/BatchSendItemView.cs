// BatchSendItemView: the 发货 dialog that BatchSendItemPresenter opens; no part of this tool holds it (the Taobao tool's, projects/jalrero.OrderPrint/View, is
// a page of many options), written in its plainest form: the purchase orders with a courier and a waybill number each, 发货 and 取消.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.Presenter;
using Renrafen.CommonUtil;

namespace jalrero.CaiGouDan.View
{
    public class BatchSendItemView : XtraForm
    {
        private readonly DataGridView gridSend = new DataGridView();
        private readonly Button btnSend = new Button();
        private IList<Bill_order> _orderList;

        public BatchSendItemView()
        {
            Text = "发货";
            Width = 700;
            Height = 400;
            gridSend.Name = "gridSend";
            gridSend.Dock = DockStyle.Fill;
            gridSend.AllowUserToAddRows = false;
            btnSend.Name = "btnSend";
            btnSend.Text = "发货";
            btnSend.Dock = DockStyle.Bottom;
            btnSend.Click += btnSend_Click;
            Controls.Add(gridSend);
            Controls.Add(btnSend);
        }

        public BatchSendItemPresenter Presenter { get; set; }

        public void InitialView(IList<Bill_order> orderList, IList<Bean> shipCompanies)
        {
            _orderList = orderList;
            gridSend.Columns.Add(new DataGridViewTextBoxColumn { Name = "ordercode", HeaderText = "采购单编号", ReadOnly = true });
            gridSend.Columns.Add(new DataGridViewTextBoxColumn { Name = "receivername", HeaderText = "收货人", ReadOnly = true });
            gridSend.Columns.Add(new DataGridViewComboBoxColumn { Name = "company", HeaderText = "快递公司", DataSource = shipCompanies, DisplayMember = "Name", ValueMember = "Value", Width = 150 });
            gridSend.Columns.Add(new DataGridViewTextBoxColumn { Name = "outsid", HeaderText = "运单号", Width = 150 });
            string firstCompany = shipCompanies.Count > 0 ? shipCompanies[0].Value : null;
            foreach (Bill_order order in orderList)
            {
                gridSend.Rows.Add(order.Ordercode, order.Receivername, firstCompany, order.Logisticsno);
            }
        }

        private void btnSend_Click(object sender, System.EventArgs e)
        {
            IList<DataGridViewRow> rows = gridSend.Rows.Cast<DataGridViewRow>().ToList();
            string failure = Presenter.SendItem(_orderList, rows.Select(r => DataConvert.ToString(r.Cells["company"].Value)).ToList(), rows.Select(r => DataConvert.ToString(r.Cells["outsid"].Value).Trim()).ToList());
            XtraMessageBox.Show(string.IsNullOrEmpty(failure) ? "发货成功" : failure, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            if (string.IsNullOrEmpty(failure))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
