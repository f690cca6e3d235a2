// OrderListView: the written half of the tool's order list view (part 243 holds only its chat context, IMContext), laid out plainly after the
// Kuaishou and Mengtui tools' OrderListView (parts 127, 232): the shop choice with 添加网店, the list's conditions (order state, print state,
// order time, note, keyword and its field) with paging, 下载订单 (all orders waiting for delivery, or the codes typed), the list of orders,
// the chosen order's products and its seller note and flag (保存备注), and the jobs on the chosen orders: 发货, 拆单发货, 打印快递单,
// 合并打印快递单, 打印发货单, 获取新单号 and 回收单号 (Douyin e-waybill numbers), 提货单, 评价, 导出订单, 删除订单; 打印设置 and 发货人 open the settings dialogs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.DbEntity.Enum;
using jalrero.BRINERENOrderPrint.DbEntity.ViewEntity;
using jalrero.BRINERENOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.BRINERENOrderPrint.View
{
    public partial class OrderListView
    {
        private readonly ComboBox cmbShop = NewCombo(150);
        private readonly ComboBox cmbOrderState = NewCombo(100);
        private readonly ComboBox cmbPrintState = NewCombo(130);
        private readonly ComboBox cmbOrderTime = NewCombo(100);
        private readonly ComboBox cmbRemarkState = NewCombo(110);
        private readonly ComboBox cmbSearchCondition = NewCombo(90);
        private readonly TextBox txtKeyWord = new TextBox { Width = 160 };
        private readonly Label lblPage = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
        private readonly TextBox txtOrderCodes = new TextBox { Width = 220 };
        private readonly DataGridView dgvOrderList = NewGrid(DockStyle.Fill);
        private readonly DataGridView dgvProducts = NewGrid(DockStyle.Bottom);
        private readonly ComboBox cmbRemarkFlag = NewCombo(70);
        private readonly TextBox txtRemark = new TextBox { Width = 260 };
        private static readonly string[] FlagNames = { "灰色", "红色", "黄色", "绿色", "蓝色", "紫色" };
        private int _pageNum = 1;
        private int _pageCount;

        /// <summary>
        /// 订单列表Presenter
        /// </summary>
        public IOrderListPresenter OrderListPresenter { get; set; }

        public OrderListView()
        {
            FlowLayoutPanel shopRow = NewRow(Caption("网店"), cmbShop, NewButton("添加网店", btnCreateNewShop_Click), cmbOrderState, cmbPrintState, cmbOrderTime, cmbRemarkState);
            FlowLayoutPanel searchRow = NewRow(cmbSearchCondition, txtKeyWord, NewButton("查询", (s, e) => SearchData(1)), NewButton("上一页", (s, e) => SearchData(_pageNum - 1)),
                NewButton("下一页", (s, e) => SearchData(_pageNum + 1)), lblPage, Caption("订单编号(多个用;分隔)"), txtOrderCodes, NewButton("下载订单", btnDownload_Click));
            FlowLayoutPanel actionRow = NewRow(NewButton("发货", (s, e) => OnOrders(OrderListPresenter.OnBatchSendItem)), NewButton("拆单发货", (s, e) => OnOrders(OrderListPresenter.OnBatchProductSendItem)),
                NewButton("打印快递单", (s, e) => OnPrint(ids => OrderListPresenter.PrintLogistics(ids, false))), NewButton("合并打印快递单", (s, e) => OnPrint(ids => OrderListPresenter.PrintLogistics(ids, true))),
                NewButton("打印发货单", (s, e) => OnPrint(OrderListPresenter.PrintDelivery)), NewButton("获取新单号", (s, e) => OnOrders(OrderListPresenter.MELLEDORNewWaybillGet)),
                NewButton("回收单号", (s, e) => OnOrders(OrderListPresenter.CancelDYWaybill)), NewButton("提货单", (s, e) => OnOrders(OrderListPresenter.BillOfLoading)),
                NewButton("评价", (s, e) => OnOrders(OrderListPresenter.OnBatchTradeRateItem)), NewButton("导出订单", (s, e) => OnOrders(OrderListPresenter.ShowExportView)),
                NewButton("删除订单", btnDelete_Click), NewButton("打印设置", (s, e) => OrderListPresenter.OnPrintSet()), NewButton("发货人", (s, e) => OrderListPresenter.OnManageDelevery()));
            actionRow.Height = 64;
            FlowLayoutPanel detailRow = NewRow(Caption("旗帜"), cmbRemarkFlag, Caption("卖家备注"), txtRemark, NewButton("保存备注", btnSaveRemark_Click));
            detailRow.Dock = DockStyle.Bottom;
            dgvProducts.Height = 110;
            foreach (string header in new[] { "订单编号", "订单状态", "网店", "买家", "收货人", "手机", "收货地区", "商品名称", "数量", "实付金额", "下单时间", "买家留言", "旗帜", "卖家备注", "快递公司", "运单号", "打印", "评价" })
            {
                dgvOrderList.Columns.Add(header, header);
            }
            foreach (string header in new[] { "子订单编号", "商品名称", "规格", "商家编码", "单价", "数量", "发货" })
            {
                dgvProducts.Columns.Add(header, header);
            }
            dgvOrderList.SelectionChanged += dgvOrderList_SelectionChanged;
            Controls.Add(dgvOrderList);
            Controls.Add(dgvProducts);
            Controls.Add(detailRow);
            Controls.Add(actionRow);
            Controls.Add(searchRow);
            Controls.Add(shopRow);
            Name = "OrderListView";
            Size = new Size(1100, 640);
        }

        private static ComboBox NewCombo(int width)
        {
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = width };
        }

        private static DataGridView NewGrid(DockStyle dock)
        {
            return new DataGridView { Dock = dock, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };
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
        /// 初始化：网店、查询条件（待发货订单），再查询第一页
        /// </summary>
        public void InitView()
        {
            cmbShop.DataSource = OrderListPresenter.GetShop();
            cmbOrderState.DataSource = Beans("所有订单", "-1", "待发货订单", "0;1", "部分发货订单", "1", "已发货订单", "2;3", "已签收订单", "4", "交易完成订单", "5");
            cmbOrderState.SelectedValue = "0;1";
            cmbPrintState.DataSource = Beans("全部打印状态", "-1", "快递/发货单都未打印", "0", "快递单已打印", "1", "发货单已打印", "2");
            cmbOrderTime.DataSource = Beans("所有下单时间", "-1", "近1天下单", "1", "近3天下单", "3", "近7天下单", "7", "近15天下单", "15", "近30天下单", "30");
            cmbRemarkState.DataSource = Beans("全部备注", "0", "有卖家备注", "1", "无卖家备注", "2");
            cmbSearchCondition.DataSource = Beans("模糊查询", "-1", "订单编号", "OrderCode", "收货人", "Receiver", "运单号", "LogisticsNo", "收货人手机", "ReceiverPhone");
            List<Bean> flags = new List<Bean>();
            for (int color = (int)RemarkColorEnum.Gray; color <= (int)RemarkColorEnum.Purple; color++)
            {
                flags.Add(new Bean { Name = FlagNames[color], Value = color.ToString() });
            }
            cmbRemarkFlag.DataSource = flags;
            foreach (ComboBox box in new[] { cmbShop, cmbOrderState, cmbPrintState, cmbOrderTime, cmbRemarkState })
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
            condition.orderState = DataConvert.ToString(cmbOrderState.SelectedValue);
            condition.printState = DataConvert.ToInt(cmbPrintState.SelectedValue);
            condition.orderTimeValue = DataConvert.ToInt(cmbOrderTime.SelectedValue);
            condition.remarkState = DataConvert.ToInt(cmbRemarkState.SelectedValue);
            condition.infoName = DataConvert.ToString(cmbSearchCondition.SelectedValue);
            condition.keyWord = txtKeyWord.Text.Trim();
            condition.pageNum = pageNum;
            int orderCount;
            IList<Bill_order> orders = OrderListPresenter.SearchOrders(condition, out _pageCount, out orderCount);
            _pageNum = pageNum;
            dgvOrderList.Rows.Clear();
            Dictionary<object, string> shopNames = new Dictionary<object, string>();
            foreach (BeanWithImg shop in (IList<BeanWithImg>)cmbShop.DataSource)
            {
                shopNames[DataConvert.ToInt(shop.Value)] = shop.Name;
            }
            foreach (Bill_order order in orders)
            {
                string shopName;
                shopNames.TryGetValue(order.Shopid, out shopName);
                int row = dgvOrderList.Rows.Add(order.Ordercode, OrderStateGetter.GetGetOrderStateByState(order.State), shopName, order.Buyernick, order.Receivername,
                    order.Receivermobile, order.Receiverdistrict, order.Productname, order.Nums, order.Payment, order.Tradetime.ToString("yyyy-MM-dd HH:mm"), order.Buyermessage,
                    order.Orderremarkflag > 0 && order.Orderremarkflag < FlagNames.Length ? FlagNames[order.Orderremarkflag] : string.Empty, order.Orderremark, order.Logisticscompany, order.Logisticsno,
                    (order.Islogisticsprinted == 1 ? "快递单已打印 " : string.Empty) + (order.Isdeliveryprinted == 1 ? "发货单已打印" : string.Empty),
                    (order.Appraisestate & (int)AppraiseStateEnum.RATE_SELLER) != 0 ? "已评价" : string.Empty);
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
                    if (row.Tag != null)
                    {
                        orders.Insert(0, (Bill_order)row.Tag);
                    }
                }
                return orders;
            }
        }

        /// <summary>
        /// 对选中的订单执行，执行后刷新当前页（没有选中时提示）
        /// </summary>
        private void OnOrders(Action<IList<int>> job)
        {
            IList<int> ids = new List<int>();
            foreach (Bill_order order in SelectedOrders)
            {
                ids.Add(order.Id);
            }
            if (ids.Count == 0)
            {
                XtraMessageBox.Show("请选择订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            job(ids);
            SearchData(Math.Min(_pageNum, Math.Max(_pageCount, 1)));
        }

        /// <summary>
        /// 打印：打印设置中开启提醒时，先提醒选中订单的买家留言和卖家备注
        /// </summary>
        private void OnPrint(Action<IList<int>> print)
        {
            if (DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true")))
            {
                foreach (Bill_order order in SelectedOrders)
                {
                    if (!string.IsNullOrEmpty(order.Buyermessage) || !string.IsNullOrEmpty(order.Orderremark))
                    {
                        XtraMessageBox.Show("订单" + order.Ordercode + "有买家留言或卖家备注：" + order.Buyermessage + " " + order.Orderremark, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    }
                }
            }
            OnOrders(print);
        }

        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {
            IList<Bill_order> orders = SelectedOrders;
            Bill_order order = orders.Count == 1 ? orders[0] : null;
            txtRemark.Text = order == null ? string.Empty : order.Orderremark;
            cmbRemarkFlag.SelectedValue = order == null ? "0" : order.Orderremarkflag.ToString();
            dgvProducts.Rows.Clear();
            if (order != null)
            {
                foreach (Bill_orderProduct product in OrderListPresenter.GetOrderProducts(order.Id))
                {
                    dgvProducts.Rows.Add(product.ChildOrderCode, product.Productname, product.Productsellproperty, product.Outercode, product.Price, product.Nums,
                        product.Productstate == Service.BatchProductSendItemService.ProductShipped ? "已发货" : string.Empty);
                }
            }
        }

        private void btnCreateNewShop_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter.CreateNewShop())
            {
                cmbShop.DataSource = OrderListPresenter.GetShop();
            }
        }

        /// <summary>
        /// 下载所选网店的订单：填了订单编号时只下载这些订单，否则下载全部待发货订单
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (ShopId <= 0)
            {
                XtraMessageBox.Show("请选择网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            OrderConditionEntity condition = new OrderConditionEntity();
            condition.ShopId = ShopId;
            condition.SysId = jalrero.BRINERENOrderPrint.Common.SysHelper.CurrSysId;
            condition.IsSearchByCode = txtOrderCodes.Text.Trim().Length > 0;
            condition.OrderCodes = txtOrderCodes.Text.Trim();
            condition.IsCoverProperty = true;
            condition.CreateOrUpdate = DownloadTypeEnum.Create.ToString();
            condition.StartTime = DateTime.Now.AddDays(-30);
            condition.EndTime = DateTime.Now;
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
            Bill_order order = new Bill_order { Id = orders[0].Id, Orderremark = txtRemark.Text, Orderremarkflag = DataConvert.ToInt(cmbRemarkFlag.SelectedValue), Modifytime = DateTime.Now };
            if (!OrderListPresenter.SaveOrderDetail(order))
            {
                XtraMessageBox.Show("保存失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            SearchData(_pageNum);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            OnOrders(ids =>
            {
                if (XtraMessageBox.Show("确定删除选中的" + ids.Count + "个订单？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    OrderListPresenter.DeleteOrder(ids);
                }
            });
        }
    }
}
