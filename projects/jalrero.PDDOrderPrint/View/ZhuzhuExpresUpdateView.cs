// ZhuzhuExpresUpdateView: this tool's copy of the Mengtui tool's written view (projects/jalrero.MTOrderPrint/View), the upload of the selected
// orders' waybill numbers to the logistics-check service (诸葛物流: 上传单号) that
// ZhuzhuExpresCheckPresenter opens; no part of any order tool holds it, written in its plainest form from the presenter's calls (Presenter,
// InitView, InitcmbUserName) and the presenter's members it offers: the courier names (GetLogisticsCompanyName) and 上传 (UpdateLogisticsNos,
// per courier: its waybill numbers with the chosen user name and the typed payment kind).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.PDDOrderPrint.View
{
    public class ZhuzhuExpresUpdateView : XtraForm
    {
        private DataGridView dgvOrders;
        private ComboBox cmbUserName;
        private TextBox txtZffs;
        private Button btnUpload;
        private IList<Bill_order> _orderList = new List<Bill_order>();
        private string _appid;

        public IZhuzhuExpresCheckPresenter Presenter { get; set; }

        public ZhuzhuExpresUpdateView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        public void InitView(IList<Bill_order> orderList, string appid)
        {
            _orderList = orderList ?? new List<Bill_order>();
            _appid = appid;
            dgvOrders.Rows.Clear();
            foreach (Bill_order order in _orderList)
            {
                dgvOrders.Rows.Add(order.Ordercode, Presenter.GetLogisticsCompanyName(order.Logisticscompanyid), order.Logisticsno);
            }
        }

        public void InitcmbUserName(IList<Bean> userNames)
        {
            cmbUserName.DataSource = userNames;
            cmbUserName.DisplayMember = "Name";
            cmbUserName.ValueMember = "Value";
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            if (cmbUserName.SelectedValue == null)
            {
                XtraMessageBox.Show("请先选择用户名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string result = string.Empty;
            foreach (IGrouping<int, Bill_order> company in _orderList.GroupBy(o => o.Logisticscompanyid))
            {
                string message = string.Empty;
                if (!Presenter.UpdateLogisticsNos(company.Select(o => o.Logisticsno).ToList(), Presenter.GetLogisticsCompanyName(company.Key),
                    DataConvert.ToString(cmbUserName.SelectedValue), txtZffs.Text.Trim(), _appid, ref message))
                {
                    result += message + Environment.NewLine;
                }
            }
            XtraMessageBox.Show(string.IsNullOrEmpty(result) ? "上传成功！" : result, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void InitializeComponent()
        {
            dgvOrders = new DataGridView { Name = "dgvOrders", Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(520, 260), AllowUserToAddRows = false, ReadOnly = true };
            dgvOrders.Columns.Add("orderCode", "订单号");
            dgvOrders.Columns.Add("logisticsCompany", "快递公司");
            dgvOrders.Columns.Add("logisticsNo", "运单号");
            cmbUserName = new ComboBox { Name = "cmbUserName", Location = new System.Drawing.Point(12, 284), Size = new System.Drawing.Size(160, 22), DropDownStyle = ComboBoxStyle.DropDownList };
            txtZffs = new TextBox { Name = "txtZffs", Location = new System.Drawing.Point(180, 284), Size = new System.Drawing.Size(120, 22) };
            btnUpload = new Button { Name = "btnUpload", Text = "上传", Location = new System.Drawing.Point(457, 283) };
            btnUpload.Click += btnUpload_Click;
            SuspendLayout();
            ClientSize = new System.Drawing.Size(544, 318);
            Controls.AddRange(new Control[] { dgvOrders, cmbUserName, txtZffs, btnUpload });
            Name = "ZhuzhuExpresUpdateView";
            Text = "物流检测：上传单号";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
