/*
 * A dialog listing orders with their shipper contact and address, plus an embedded shipper picker,
 * for applying one shipper to many orders. BindView fills the grid and keeps the orders and the
 * address map, and it must run before OK can do anything. OK checks the picker through
 * Presenter.Check, drops orders in states 2, 3 and 4 after the user confirms, and passes the
 * remaining orders to Presenter.OnUpdateAddredd. Address lookups fall back to empty strings when
 * an address id is not in the map.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.View
{
    /// <summary>
    /// 批量修改发货人信息窗口
    /// </summary>
    public partial class BatchEditSalerInfoView : XtraForm
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BatchEditSalerInfoView()
        {
            // The icon is assigned before InitializeComponent, and the designer code does not set
            // Icon afterwards.
            this.Icon = ToolServer.ToolBoxIcon;

            InitializeComponent();
        }


        /// <summary>
        /// 发货人选择控件（供批量修改发货人信息窗口使用）
        /// </summary>
        public ChooseSalerView chooseSalerView;

        /// <summary>
        /// 当前窗口控制器
        /// </summary>
        public IBatchEditSalerInfoPresenter Presenter { get; set; }

        /// <summary>
        /// 订单列表
        /// </summary>
        private IList<Bill_order> _billOrdersList;
        /// <summary>
        /// 发货地址信息集
        /// </summary>
        private Dictionary<int, Bill_deliveryAddress> _deliveryAddresses;

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Also covers OK being pressed when BindView returned early and never stored a list.
            if (_billOrdersList == null || _billOrdersList.Count <= 0)
            {
                XtraMessageBox.Show("无修改数据", "操作提示");
                return;
            }
            // Any non-empty result from Check is shown as the single message asking the user to
            // choose a shipper; the returned text itself is not displayed.
            string _strResult = Presenter.Check();
            if (!string.IsNullOrEmpty(_strResult))
            {
                XtraMessageBox.Show("请选择发货人", "操作提示");
                return;
            }

            var _needShow = false;
            foreach (var billOrdered in _billOrdersList)
            {
                int state = billOrdered.State;
                // The prompt below describes these three states as shipped, completed and closed;
                // orders in them are not sent for update.
                if (state == 2 || state == 3 || state == 4)
                {
                    _needShow = true;
                }
            }
            if (_needShow)
            {
                var dr = XtraMessageBox.Show("当前修改的订单中，存在已发货、交易完成、交易关闭的订单。这些订单将不会修改发货人信息。\n您确定要修改除此之外其他状态的订单吗？", "操作提示", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    // The cast gives the same list object, so RemoveAll also removes these orders
                    // from _billOrdersList and from the list the caller passed to BindView.
                    var temp = _billOrdersList as List<Bill_order>;
                    if (temp != null)
                    {
                        temp.RemoveAll(p => (p.State == 2 || p.State == 3 || p.State == 4));
                        Presenter.OnUpdateAddredd(temp);
                    }
                    // On Cancel the form stays open and nothing is updated.
                    this.DialogResult = DialogResult.OK;

                    this.Close();
                }

            }
            else
            {
                Presenter.OnUpdateAddredd(_billOrdersList);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 绑定当前窗口
        /// </summary>
        /// <param name="billOrdersList">订单列表</param>
        /// <param name="dicInfo">获取的信息合集</param>
        /// <param name="billDeliveryAddresses">发货地址信息 </param>
        public void BindView(IList<Bill_order> billOrdersList, Dictionary<int, string> dicInfo, Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses)
        {
            // Each early return leaves the grid and the stored fields as they were, with no
            // message.
            if (billOrdersList == null || billOrdersList.Count <= 0)
            {
                return;
            }

            if (dicInfo == null || dicInfo.Count <= 0)
            {
                return;
            }

            if (billDeliveryAddresses == null)
            {
                return;
            }
            dgvSalerInfo.Rows.Clear();
            _deliveryAddresses = billDeliveryAddresses;
            _billOrdersList = billOrdersList;
            foreach (Bill_order billOrder in billOrdersList)
            {
                var index = dgvSalerInfo.Rows.Add();
                var row = dgvSalerInfo.Rows[index];
                row.Cells["Id"].Value = billOrder.Id;
                row.Cells["sort"].Value = "";
                row.Cells["orderCode"].Value = billOrder.Ordercode;//订单编号
                // Every order Id must be a key of dicInfo, or the indexer throws
                // KeyNotFoundException.
                row.Cells["productName"].Value = dicInfo[billOrder.Id];
                row.Cells["buyerNick"].Value = billOrder.Buyernick;
                row.Cells["contact"].Value = GetContact(billOrder.Deliveryaddressid);
                row.Cells["address"].Value = GetSimpleAddress(billOrder.Deliveryaddressid);
            }
            // The sort cells set to an empty string above are filled in here with the row numbers.
            SortGridRowHeaderIndex(dgvSalerInfo);
        }

        /// <summary>
        /// 显示错误
        /// </summary>
        public void ShowErrors()
        {
            // Shows a fixed message and takes no error details.
            XtraMessageBox.Show("获取商品信息失败", "操作提示");
        }

        /// <summary>
        /// 获取发货人
        /// </summary>
        /// <param name="id">发货地址信息ID</param>
        /// <returns>发货人</returns>
        private string GetContact(int id)
        {
            if (_deliveryAddresses.ContainsKey(id))
            {
                return _deliveryAddresses[id].Contact;
            }
            // An unknown address id shows an empty contact rather than failing.
            return "";
        }

        /// <summary>
        /// 刷新dgvGrid索引列
        /// </summary>
        /// <param name="dgvGrid">待操作的dgvGrid</param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int index = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    // Only visible rows are numbered, starting at 1, so hidden rows leave no gap.
                    // A hidden row keeps whatever sort value it had before.
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = index.ToString();
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// 获取格式化地址
        /// </summary>
        /// <param name="id">发货地址信息ID</param>
        /// <returns>格式化的地址</returns>
        private string GetSimpleAddress(int id)
        {
            Bill_deliveryAddress addressInfo = _deliveryAddresses.ContainsKey(id) ? _deliveryAddresses[id] : null;

            // Joins the four parts trimmed, with single spaces: " A", "B ", "C", "D" gives "A B C
            // D". All four fields must be non-null, since Trim on null throws.
            return addressInfo != null ? string.Format("{0} {1} {2} {3}", addressInfo.Province.Trim(), addressInfo.City.Trim(), addressInfo.District.Trim(), addressInfo.Streetaddress.Trim()) : "";

        }


    }
}
