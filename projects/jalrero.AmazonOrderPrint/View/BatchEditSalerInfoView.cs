/*
 * Shows a batch of orders in a read-only grid so that one shipper can be applied to all of them,
 * then hands the orders to the presenter for the update. BindView fills each row from the orders,
 * a product-text dictionary keyed by order Id, and delivery addresses keyed by address id, using
 * the presenter for shop and platform lookups. The OK handler needs a bound, non-empty order list
 * and a shipper choice that passes the presenter's check. If any order is already shipped,
 * completed or closed, it asks for confirmation and drops those orders before the update.
 */
using DevExpress.XtraEditors;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace jalrero.AmazonOrderPrint.View
{
    public partial class BatchEditSalerInfoView : XtraForm
    {
        /// <summary>
        /// Order list kept from the last BindView call that got past its checks. The OK handler
        /// reads it and may remove orders from it in place, which also changes the caller's list
        /// because the same reference is stored.
        /// </summary>
        private IList<Bill_order> _billOrdersList;
        /// <summary>
        /// Delivery addresses keyed by address id. GetContact and GetSimpleAddress read it, so
        /// BindView must set it before the rows are built.
        /// </summary>
        private Dictionary<int, Bill_deliveryAddress> _deliveryAddresses;

        public BatchEditSalerInfoView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        /// <summary>
        /// Must be assigned before BindView, which calls GetSysShop and GetSysImg for every row,
        /// and before OK is clicked.
        /// </summary>
        public IBatchEditSalerInfoPresenter Presenter { get; set; }

        /// <summary>
        /// 绑定列表
        /// </summary>
        /// <param name="billOrdersList">订单集合</param>
        /// <param name="dicInfo">商品信息字典</param>
        /// <param name="billDeliveryAddresses">发货人信息集合</param>
        public void BindView(IList<Bill_order> billOrdersList, Dictionary<int, string> dicInfo, Dictionary<int, Bill_deliveryAddress> billDeliveryAddresses)
        {
            // Any rejected argument returns before the grid is cleared, so rows and saved fields
            // from an earlier call stay as they were.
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

            int rowIndex;
            DataGridViewRow dgRow;
            Sys_shop shop;

            foreach (Bill_order bill in billOrdersList)
            {
                // 初始化Grid
                rowIndex = this.dgvSalerInfo.Rows.Add();
                dgRow = this.dgvSalerInfo.Rows[rowIndex];
                Bill_order bill1 = bill;

                // 初始化Grid
                dgRow.Cells["Id"].Value = bill1.Id;
                // Left blank here. SortGridRowHeaderIndex numbers the rows after the loop.
                dgRow.Cells["sort"].Value = "";
                // Looks up the order's shop, then gets the platform image from that shop's Sysid.
                shop = Presenter.GetSysShop(bill1.Shopid);
                dgRow.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                dgRow.Cells["shop"].Value = shop.Name;
                dgRow.Cells["orderCode"].Value = bill1.Ordercode;
                // dicInfo needs an entry for every order Id. A missing key throws and stops the
                // binding partway through.
                dgRow.Cells["productName"].Value = dicInfo[bill1.Id];
                dgRow.Cells["buyerNick"].Value = bill1.Buyernick;
                dgRow.Cells["contact"].Value = GetContact(bill1.Deliveryaddressid);
                dgRow.Cells["address"].Value = GetSimpleAddress(bill1.Deliveryaddressid);
            }

            // Numbering runs only once every row exists, so the count covers the whole batch.
            this.SortGridRowHeaderIndex(this.dgvSalerInfo);
        }

        /// <summary>
        /// 显示错误信息
        /// </summary>
        public void ShowErrors()
        {
            XtraMessageBox.Show("获取商品信息失败", "操作提示");
        }

        /// <summary>
        /// 获取联系人
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>联系人</returns>
        private string GetContact(int id)
        {
            // An address id with no entry gives an empty contact, so the cell shows blank.
            if (_deliveryAddresses.ContainsKey(id))
            {
                return _deliveryAddresses[id].Contact;
            }

            return "";
        }

        /// <summary>
        /// 设置行索引号
        /// </summary>
        /// <param name="dgvGrid">需设值的DataGridView控件</param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int i = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                // Only visible rows are counted. For rows visible, hidden, visible, the values
                // become "1", unchanged, "2".
                for (int j = 0; j < dgvGrid.Rows.Count; j++)
                {
                    if (dgvGrid.Rows[j].Visible)
                    {
                        dgvGrid.Rows[j].Cells["sort"].Value = i.ToString();
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// 获取发货人的简易地址（省市区街道）
        /// </summary>
        /// <param name="id">地址ID</param>
        /// <returns>简易地址</returns>
        private string GetSimpleAddress(int id)
        {
            Bill_deliveryAddress delivery = _deliveryAddresses.ContainsKey(id) ? _deliveryAddresses[id] : null;

            if (delivery != null)
            {
                // Each part is trimmed and joined by single spaces. For example, " A", "B ", "C"
                // and "D" give "A B C D".
                return delivery.Province.Trim() + " " + delivery.City.Trim() + " " + delivery.District.Trim() + " " + delivery.Streetaddress.Trim();
            }

            return "";
        }

        /// <summary>
        /// 确定事件
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件参数</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (_billOrdersList == null || _billOrdersList.Count <= 0)
            {
                XtraMessageBox.Show("无修改数据", "操作提示");
                return;
            }

            // A non-empty result from Check means no valid shipper is chosen. The form stays open
            // and nothing is updated.
            if (!string.IsNullOrEmpty(Presenter.Check()))
            {
                XtraMessageBox.Show("请选择发货人", "操作提示");
                return;
            }

            var hasSend = false;     // 存在已发货+交易完成+交易关闭三种类型订单
            // Checks every order. A single order in one of the three states is enough to trigger
            // the confirmation.
            foreach (var billOrder in _billOrdersList)
            {
                var state = billOrder.State;
                if (state == OrderState.HaveSend || state == OrderState.Success || state == OrderState.Close)
                    hasSend = true;
            }

            if (hasSend)
            {
                DialogResult exitDialog = XtraMessageBox.Show("当前修改的订单中，存在已发货、交易完成、交易关闭的订单。这些订单将不会修改发货人信息。\n您确定要修改除此之外其他状态的订单吗？", "操作提示", MessageBoxButtons.OKCancel);
                // Choosing Cancel in this prompt leaves the form open and sends no update.
                if (exitDialog == DialogResult.OK)
                {
                    var list = _billOrdersList as List<Bill_order>;
                    if (list != null)
                    {
                        // Removes the shipped, completed and closed orders, so only the remaining
                        // orders reach OnUpdateAddredd.
                        list.RemoveAll(p => p.State == OrderState.HaveSend || p.State == OrderState.Success || p.State == OrderState.Close);

                        //修改
                        Presenter.OnUpdateAddredd(list as IList<Bill_order>);
                    }

                    // Setting OK before closing lets the caller distinguish a confirmed update
                    // from a plain close.
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                }
            }
            else
            {
                //修改
                Presenter.OnUpdateAddredd(_billOrdersList);

                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// 取消事件
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件参数</param>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult explicitly.
            this.Close();
        }
    }
}
