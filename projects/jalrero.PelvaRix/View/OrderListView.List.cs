// OrderListView: the written half of the tool's order list view (part 103 holds only its receiver decryption and masking), laid out plainly
// after the Mengtui and Kuaishou tools' OrderListView (parts 232, 127): the shop choice with 添加网店, the list's conditions (order state,
// print state, order/pay time, merge/memo filter, sorting, keyword and its field) with paging, the download conditions with 下载订单, the
// list of orders (receiver name and phone masked as the Kuaishou list masks them), and for the chosen order its receiver (查看收货人
// decrypts it through GetDecryptMsg) and its seller note and flag (保存备注); 发货, 导出订单, 删除订单 and 恢复订单 act on the chosen orders.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.DbEntity.Enum;
using jalrero.PelvaRix.DbEntity.ViewEntity;
using Renrafen.CommonUtil;

namespace jalrero.PelvaRix.View
{
    public partial class OrderListView
    {
        private readonly ComboBox cmbShop = NewCombo(150);
        private readonly ComboBox cmbOrderState = NewCombo(100);
        private readonly ComboBox cmbPrintState = NewCombo(130);
        private readonly ComboBox cmbOrderTime = NewCombo(110);
        private readonly ComboBox cmbUnitestate = NewCombo(150);
        private readonly ComboBox cmbSorting = NewCombo(110);
        private readonly ComboBox cmbSearchCondition = NewCombo(90);
        private readonly TextBox txtKeyWord = new TextBox { Width = 160 };
        private readonly Label lblPage = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
        private readonly DateTimePicker dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly ComboBox cmbDownloadState = NewCombo(90);
        private readonly TextBox txtOrderCodes = new TextBox { Width = 160 };
        private readonly DataGridView dgvOrderList = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };
        private readonly ComboBox cmbRemarkFlag = NewCombo(70);
        private readonly TextBox txtRemark = new TextBox { Width = 220 };
        private int _pageNum = 1;
        private int _pageCount;

        public OrderListView()
        {
            components = new System.ComponentModel.Container();
            txtReceiver = new TextEdit { Width = 90 };
            txtCellPhone = new TextEdit { Width = 110 };
            txtStreetAddress = new TextEdit { Width = 260 };
            FlowLayoutPanel shopRow = NewRow(Caption("网店"), cmbShop, NewButton("添加网店", btnCreateNewShop_Click), cmbOrderState, cmbPrintState, cmbOrderTime, cmbUnitestate, cmbSorting);
            FlowLayoutPanel searchRow = NewRow(cmbSearchCondition, txtKeyWord, NewButton("查询", (s, e) => SearchData(1)), NewButton("上一页", (s, e) => SearchData(_pageNum - 1)),
                NewButton("下一页", (s, e) => SearchData(_pageNum + 1)), lblPage);
            FlowLayoutPanel downloadRow = NewRow(Caption("下单时间"), dtpStart, Caption("至"), dtpEnd, Caption("订单状态"), cmbDownloadState, Caption("订单编号"), txtOrderCodes,
                NewButton("下载订单", btnDownload_Click));
            FlowLayoutPanel actionRow = NewRow(NewButton("发货", btnSendItem_Click), NewButton("导出订单", btnExport_Click), NewButton("删除订单", btnDelete_Click),
                NewButton("恢复订单", btnRecovery_Click));
            FlowLayoutPanel detailRow = NewRow(Caption("收货人"), txtReceiver, txtCellPhone, txtStreetAddress, NewButton("查看收货人", btnShowReceiver_Click),
                Caption("旗帜"), cmbRemarkFlag, Caption("卖家备注"), txtRemark, NewButton("保存备注", btnSaveRemark_Click));
            detailRow.Dock = DockStyle.Bottom;
            foreach (string header in new[] { "订单编号", "订单状态", "买家", "收货人", "手机", "收货地区", "商品名称", "数量", "实付金额", "下单时间", "旗帜", "卖家备注", "快递公司", "运单号" })
            {
                dgvOrderList.Columns.Add(header, header);
            }
            dgvOrderList.SelectionChanged += dgvOrderList_SelectionChanged;
            Controls.Add(dgvOrderList);
            Controls.Add(detailRow);
            Controls.Add(actionRow);
            Controls.Add(downloadRow);
            Controls.Add(searchRow);
            Controls.Add(shopRow);
            Name = "OrderListView";
            Size = new Size(1000, 600);
        }

        private static ComboBox NewCombo(int width)
        {
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = width };
        }

        private static FlowLayoutPanel NewRow(params Control[] controls)
        {
            FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            row.Controls.AddRange(controls);
            return row;
        }

        private static Label Caption(string text)
        {
            return new Label { Text = text, AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
        }

        private static Button NewButton(string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        private static List<Bean> Beans(params string[] nameValues)
        {
            List<Bean> beans = new List<Bean>();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                beans.Add(new Bean { Name = nameValues[i], Value = nameValues[i + 1] });
            }
            return beans;
        }

        /// <summary>
        /// 初始化：网店、查询条件（待发货订单）、下载条件（最近7天，全部状态），再查询第一页
        /// </summary>
        public void InitView()
        {
            cmbShop.DataSource = OrderListPresenter.GetShop();
            cmbOrderState.DataSource = Beans("所有订单", "-1", "待发货订单", "0", "待付款订单", "1", "已发货订单", "2", "已完成订单", "4", "已关闭订单", "6", "售后订单", "3", "已作废订单", "5");
            cmbOrderState.SelectedValue = "0";
            cmbPrintState.DataSource = Beans("全部打印状态", "-1", "快递/发货单都未打印", "0", "仅快递单已打印", "1", "仅发货单已打印", "2", "都已打印", "3");
            cmbOrderTime.DataSource = Beans("所有下单时间", "-1", "近1天下单", "1", "近3天下单", "3", "近7天下单", "7", "近15天下单", "15",
                "近1天付款", "2", "近3天付款", "6", "近7天付款", "14", "近15天付款", "30");
            cmbUnitestate.DataSource = Beans("全部订单", "0", "仅显示不可合并订单", "2", "仅显示有卖家备注订单", "3", "仅显示无卖家备注订单", "4", "仅显示数量大于1的订单", "5", "仅显示数量等于1订单", "6");
            cmbSorting.DataSource = Beans("按下单时间", "0", "按付款时间", "1", "按付款方式", "2", "按地区", "3", "按运送方式", "4", "按快递单打印", "5", "按发货单打印", "6");
            cmbSearchCondition.DataSource = Beans("模糊查询", "-1", "订单编号", "OrderCode", "收货人", "Receiver", "运单号", "LogisticsNo", "收货人手机", "ReceiverPhone");
            cmbDownloadState.DataSource = Beans("全部", "2;3;4;7", "已支付", "2", "已发货", "3", "已完成", "4", "已关闭", "7");
            List<Bean> flags = new List<Bean>();
            foreach (RemarkColorEnum color in new[] { RemarkColorEnum.Gray, RemarkColorEnum.Red, RemarkColorEnum.Yellow, RemarkColorEnum.Green, RemarkColorEnum.Blue, RemarkColorEnum.Purple })
            {
                flags.Add(new Bean { Name = RemarkColorGetter.GetRemarkColorByEnum(color), Value = ((int)color).ToString() });
            }
            cmbRemarkFlag.DataSource = flags;
            dtpEnd.Value = DateTime.Now;
            dtpStart.Value = DateTime.Now.AddDays(-7);
            foreach (ComboBox box in new[] { cmbShop, cmbOrderState, cmbPrintState, cmbOrderTime, cmbUnitestate, cmbSorting })
            {
                box.SelectionChangeCommitted += (s, e) => SearchData(1);
            }
            SearchData(1);
        }

        private int ShopId
        {
            get { return DataConvert.ToInt(cmbShop.SelectedValue); }
        }

        /// <summary>
        /// 按当前条件查询一页订单
        /// </summary>
        private void SearchData(int pageNum)
        {
            if (pageNum < 1 || (pageNum > 1 && pageNum > _pageCount))
            {
                return;
            }
            OrderListSearchConditionEntity condition = new OrderListSearchConditionEntity();
            condition.shopId = ShopId;
            condition.orderState = DataConvert.ToInt(cmbOrderState.SelectedValue);
            condition.printState = DataConvert.ToInt(cmbPrintState.SelectedValue);
            condition.orderTimeValue = DataConvert.ToInt(cmbOrderTime.SelectedValue);
            condition.unite = DataConvert.ToInt(cmbUnitestate.SelectedValue);
            condition.sortingStyle = DataConvert.ToInt(cmbSorting.SelectedValue);
            condition.infoName = DataConvert.ToString(cmbSearchCondition.SelectedValue);
            condition.keyWord = txtKeyWord.Text.Trim();
            condition.combinationSort = "-1";
            condition.shipCompanyId = -1;
            condition.pageNum = pageNum;
            int orderCount;
            OrderGridColumnAndDataEntity data = OrderListPresenter.SearchColumnsAndData(condition, out _pageCount, out orderCount);
            _pageNum = pageNum;
            dgvOrderList.Rows.Clear();
            foreach (Bill_order order in data.billOrderList)
            {
                string name = order.Receivername ?? string.Empty;
                int row = dgvOrderList.Rows.Add(order.Ordercode, ((OrderStateEnum)order.State).ToString(), order.Buyernick,
                    ReplaceWithSpecialChar(name, 1, name.Length > 2 ? 1 : 0, '*'), ReplaceWithSpecialChar(order.Receivermobile, 4, 4, '*'), order.Receiverdistrict,
                    order.Productname, order.Nums, order.Payment, order.Tradetime, RemarkColorGetter.GetRemarkColorByState(order.Orderremarkflag), order.Orderremark,
                    order.Logisticscompany, order.Logisticsno);
                dgvOrderList.Rows[row].Tag = order;
            }
            lblPage.Text = "第" + _pageNum + "/" + Math.Max(_pageCount, 1) + "页，共" + orderCount + "条订单";
            dgvOrderList_SelectionChanged(dgvOrderList, EventArgs.Empty);
        }

        /// <summary>
        /// 选中的订单
        /// </summary>
        private IList<Bill_order> SelectedOrders
        {
            get
            {
                List<Bill_order> orders = new List<Bill_order>();
                foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
                {
                    orders.Insert(0, (Bill_order)row.Tag);
                }
                return orders;
            }
        }

        private IList<int> SelectedOrderIds()
        {
            IList<int> ids = new List<int>();
            foreach (Bill_order order in SelectedOrders)
            {
                ids.Add(order.Id);
            }
            if (ids.Count == 0)
            {
                XtraMessageBox.Show("请选择订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return ids;
        }

        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {
            IList<Bill_order> orders = SelectedOrders;
            Bill_order order = orders.Count == 1 ? orders[0] : null;
            txtReceiver.Text = order == null ? string.Empty : order.Receivername;
            txtCellPhone.Text = order == null ? string.Empty : order.Receivermobile;
            txtStreetAddress.Text = order == null ? string.Empty : order.Receiverstreetaddress;
            txtRemark.Text = order == null ? string.Empty : order.Orderremark;
            cmbRemarkFlag.SelectedValue = order == null ? "0" : order.Orderremarkflag.ToString();
        }

        private void btnCreateNewShop_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter.CreateNewShop())
            {
                cmbShop.DataSource = OrderListPresenter.GetShop();
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (ShopId <= 0)
            {
                XtraMessageBox.Show("请选择网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            OrderConditionEntity condition = new OrderConditionEntity();
            condition.ShopId = ShopId;
            condition.SysId = Common.SysHelper.CurrSysId;
            condition.IsSearchByCode = txtOrderCodes.Text.Trim().Length > 0;
            condition.OrderCodes = txtOrderCodes.Text.Trim();
            condition.IsCoverProperty = true;
            condition.CreateOrUpdate = DownloadTypeEnum.Create.ToString();
            condition.StartTime = dtpStart.Value;
            condition.EndTime = dtpEnd.Value;
            condition.State = DataConvert.ToString(cmbDownloadState.SelectedValue);
            Cursor = Cursors.WaitCursor;
            DownloadMessage message;
            try
            {
                message = OrderListPresenter.DownloadOrder(condition);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            if (message.IsOk)
            {
                XtraMessageBox.Show("下载完成，共下载" + message.TotalResults + "个订单。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                XtraMessageBox.Show("下载订单失败！" + message.ErrorMessage, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            SearchData(1);
        }

        private void btnShowReceiver_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = SelectedOrders;
            if (orders.Count == 1)
            {
                GetDecryptMsg(orders[0]);
            }
        }

        /// <summary>
        /// 保存选中订单的卖家备注和旗帜
        /// </summary>
        private void btnSaveRemark_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = SelectedOrders;
            if (orders.Count != 1)
            {
                XtraMessageBox.Show("请选择一个订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Bill_order order = OrderListPresenter.GetBillOrderById(orders[0].Id);
            order.Orderremark = txtRemark.Text;
            order.Orderremarkflag = DataConvert.ToInt(cmbRemarkFlag.SelectedValue);
            if (!OrderListPresenter.SaveOrderDetail(order))
            {
                XtraMessageBox.Show("保存失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            SearchData(_pageNum);
        }

        private void btnSendItem_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedOrderIds();
            if (ids.Count > 0)
            {
                OrderListPresenter.OnBatchSendItem(ids);
                SearchData(_pageNum);
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedOrderIds();
            if (ids.Count > 0)
            {
                OrderListPresenter.ShowExportView(ids);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedOrderIds();
            if (ids.Count > 0 && XtraMessageBox.Show("确定删除选中的" + ids.Count + "个订单？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                OrderListPresenter.AbandonOrder(ids);
                SearchData(_pageNum);
            }
        }

        private void btnRecovery_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedOrderIds();
            if (ids.Count > 0)
            {
                OrderListPresenter.RecoveryOrder(ids);
                SearchData(_pageNum);
            }
        }
    }
}
