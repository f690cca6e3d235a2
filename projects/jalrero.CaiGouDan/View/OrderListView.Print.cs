// OrderListView (its print jobs): the tool bar's 打印快递单 (its drop-down: 套打, 打印多个运单号（拆单）), 打印发货单 (打印发货单, 打印提货单),
// 电子面单 (回收菜鸟运单号, 回收网点运单号, 获取新的运单号（换货单）, 创建百世供应链订单, 批量发货提醒) and 系统设置's print items; the detail
// pane's 快递信息 (快递公司, 配送方式, 运单号, 所在城市 with 设置, 已拆单号, 备注旗帜, 网点查询, 运单跟踪, 快递跟踪) and the history tip. No part of
// this tool holds the list; written plainly after the Taobao tool's first-commit list (part 137: OrderListView.Designer.cs and .2–.8.cs, its
// written OrderListView.Missing.cs), whose wording, checks and presenter calls these handlers keep.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.View
{
    public partial class OrderListView
    {
        private readonly ToolStrip tsPrintJobs = new ToolStrip { Name = "tsPrintJobs", Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        private readonly ToolStripDropDownButton tsdSysSetting = new ToolStripDropDownButton("系统设置") { Name = "tsdSysSetting" };
        private readonly ComboBox cmbExpressCompany = new ComboBox { Name = "cmbExpressCompany", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(65, 16), Width = 150 };
        private readonly ComboBox cmbShippingType = new ComboBox { Name = "cmbShippingType", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(65, 42), Width = 150 };
        private readonly ComboBox cmbEvolateImage = new ComboBox { Name = "cmbEvolateImage", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(290, 16), Width = 70 };
        private readonly TextBox txtlogisticsNo = new TextBox { Name = "txtlogisticsNo", ReadOnly = true, Location = new Point(65, 68), Width = 150 };
        private readonly TextBox txtCity = new TextBox { Name = "txtCity", ReadOnly = true, Location = new Point(65, 94), Width = 100 };
        private readonly TextBox txtSplitCode = new TextBox { Name = "txtSplitCode", ReadOnly = true, Location = new Point(65, 120), Width = 150 };
        private readonly DataGridView dgvPackageFollowing = new DataGridView { Name = "dgvPackageFollowing", ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, Location = new Point(370, 34), Size = new Size(290, 108), AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly Label lblPackageMessage = new Label { Name = "lblPackageMessage", Text = "物流信息", Location = new Point(370, 16), AutoSize = true };
        private int _totalCount;
        private int _monthCount;

        /// <summary>
        /// 打印、电子面单、系统设置与快递信息（列表的构造中调用）
        /// </summary>
        private void InitPrintJobs()
        {
            ToolStripSplitButton tsdPrintLogistics = new ToolStripSplitButton("打印快递单") { Name = "tsdPrintLogistics" };
            tsdPrintLogistics.ButtonClick += delegate { PrintSelected(o => o.Islogisticsprinted == 1, "已打印的快递单是否重新打印", null, true, OrderListPresenter.PrintLogistics); };
            AddItem(tsdPrintLogistics, "套打", delegate { PrintSelected(o => o.Islogisticsprinted == 1 && o.Isdeliveryprinted == 1, "已套打过的订单是否重新打印", o => { o.Isdeliveryprinted = 0; o.Islogisticsprinted = 0; }, true, OrderListPresenter.PrintDeliveryAndLogistics); });
            AddItem(tsdPrintLogistics, "打印多个运单号（拆单）", delegate { PrintSelected(null, null, null, true, OrderListPresenter.PrintSplitLogistics); });
            ToolStripDropDownButton tsdPrintDelivery = new ToolStripDropDownButton("打印发货单") { Name = "tsdPrintDelivery" };
            AddItem(tsdPrintDelivery, "打印发货单", delegate { PrintSelected(o => o.Isdeliveryprinted == 1, "已打印的发货单是否重新打印", o => o.Isdeliveryprinted = 0, true, OrderListPresenter.PrintDelivery); });
            AddItem(tsdPrintDelivery, "打印提货单", delegate { PrintSelected(o => o.IsBillOfLoadingPrinted == 1, "所选订单包含已打印过提货单的订单，是否继续？", null, false, OrderListPresenter.BillOfLoading); });
            ToolStripDropDownButton tsdDzmd = new ToolStripDropDownButton("电子面单") { Name = "tsdDzmd" };
            AddItem(tsdDzmd, "回收菜鸟运单号", tsCancelWaybillCode_Click);
            AddItem(tsdDzmd, "回收网点运单号", tsCancelMailNo_Click);
            AddItem(tsdDzmd, "获取新的运单号（换货单）", tsGetNewWaybillCode_Click);
            AddItem(tsdDzmd, "创建百世供应链订单", tsCreateGYLOrder_Click);
            AddItem(tsdDzmd, "批量发货提醒", toolStripSmsSend_Click);
            AddItem(tsdSysSetting, "打印设置", delegate { OrderListPresenter.OnPrintSet(); });
            AddItem(tsdSysSetting, "快递单模板管理", delegate { OrderListPresenter.OnShipTemplateManage(); });
            AddItem(tsdSysSetting, "发/提货单模板管理", delegate { OrderListPresenter.OnInvoiceTmpManage(); });
            AddItem(tsdSysSetting, "可用面单数管理", delegate { OrderListPresenter.CanDzmdManage(); });
            AddItem(tsdSysSetting, "按省份默认快递", delegate { OrderListPresenter.ShowDefaultProvince(); });
            AddItem(tsdSysSetting, "电子面单网点账号设置", delegate { OrderListPresenter.ModifyKdInfo(); });
            // the tool's platform (天猫供应商, 11), whose database the order module opens (the Taobao list sends its own, 1)
            AddItem(tsdSysSetting, "已拆单面单号查询", delegate { OrderListPresenter.ShowLogisticsNoCount(11); });
            AddItem(tsdSysSetting, "安能快递盲区转件设置", delegate { OrderListPresenter.ShowExperessTransferSet(); });
            AddItem(tsdSysSetting, "顺丰月结账号设置", delegate { OrderListPresenter.ShowSFSet(); });
            AddItem(tsdSysSetting, "单号使用统计", delegate { OrderListPresenter.ShowWaybillCount(); });
            tsPrintJobs.Items.AddRange(new ToolStripItem[] { tsdPrintLogistics, tsdPrintDelivery, tsdDzmd, tsdSysSetting });
            // The history tip points at the strip's end; a click on the strip closes it (the Taobao list closes it from its 删除订单 button there).
            foreach (ToolStripItem item in tsPrintJobs.Items)
            {
                item.Click += delegate { OrderListPresenter.CloseTooltipView(); };
            }
            Disposed += delegate { if (OrderListPresenter != null) OrderListPresenter.CloseTooltipView(); };
            Controls.Add(tsPrintJobs);

            GroupBox gbExpress = new GroupBox { Name = "gbExpress", Text = "快递信息", Dock = DockStyle.Right, Width = 665 };
            string[] labels = { "快递公司", "配送方式", "运单号", "所在城市", "已拆单号" };
            for (int i = 0; i < labels.Length; i++)
            {
                gbExpress.Controls.Add(new Label { Text = labels[i], Location = new Point(5, 19 + i * 26), AutoSize = true });
            }
            gbExpress.Controls.Add(new Label { Text = "备注旗帜", Location = new Point(230, 19), AutoSize = true });
            Button btnSettingCity = new Button { Name = "btnSettingCity", Text = "设置", Location = new Point(170, 93), Width = 45 };
            btnSettingCity.Click += delegate { OrderListPresenter.SettingLocationCity(1); };
            Button btnSearchOutlets = new Button { Name = "btnSearchOutlets", Text = "网点查询", Location = new Point(230, 50), Width = 130 };
            btnSearchOutlets.Click += btnSearchOutlets_Click;
            Button btnFollowLogistic = new Button { Name = "btnFollowLogistic", Text = "运单跟踪", Location = new Point(230, 80), Width = 130 };
            btnFollowLogistic.Click += delegate { OrderListPresenter.FollowLogistisc(); };
            Button btnExpressQuery = new Button { Name = "btnExpressQuery", Text = "快递跟踪", Location = new Point(230, 110), Width = 130 };
            btnExpressQuery.Click += btnExpressQuery_Click;
            dgvPackageFollowing.Columns.Add("colOperation", "操作时间");
            dgvPackageFollowing.Columns.Add("colOperationAddress", "物流信息");
            gbExpress.Controls.AddRange(new Control[] { cmbExpressCompany, cmbShippingType, txtlogisticsNo, txtCity, btnSettingCity, txtSplitCode, cmbEvolateImage,
                btnSearchOutlets, btnFollowLogistic, btnExpressQuery, lblPackageMessage, dgvPackageFollowing });
            Controls.OfType<SplitContainer>().Single().Panel2.Controls.Add(gbExpress);
            gridOrders.SelectionChanged += LoadExpressDetail;
        }

        private static void AddItem(ToolStripDropDownItem owner, string text, EventHandler click)
        {
            owner.DropDownItems.Add(new ToolStripMenuItem(text, null, click) { Name = text });
        }

        /// <summary>
        /// 打印选中的订单：含作废订单时不打印；有已打印的订单时问是否重新打印：是则都打（reset 先清掉其已打印标记），否则只打未打印的
        /// （onlyNotPrintedOnNo 为假时不打），打印后重新查询
        /// </summary>
        private void PrintSelected(Func<Bill_order, bool> printed, string reprintQuestion, Action<Bill_order> reset, bool onlyNotPrintedOnNo, Action<IList<Bill_order>> print)
        {
            IList<Bill_order> selectedOrders = GetSelectedOrders();
            if (selectedOrders.Any(o => o.Isdelete == 1))
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (selectedOrders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> notPrinted = printed == null ? selectedOrders : selectedOrders.Where(o => !printed(o)).ToList();
            if (notPrinted.Count != selectedOrders.Count)
            {
                if (DialogResult.Yes == XtraMessageBox.Show(reprintQuestion, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    foreach (Bill_order order in selectedOrders)
                    {
                        reset?.Invoke(order);
                    }
                }
                else if (onlyNotPrintedOnNo && notPrinted.Count > 0)
                {
                    selectedOrders = notPrinted;
                }
                else
                {
                    return;
                }
            }
            print(selectedOrders);
            SearchData();
        }

        #region 电子面单
        /// <summary>
        /// 选中的订单都有运单号（否则给出提示）
        /// </summary>
        private IList<Bill_order> GetSelectedDzmdOrders(string action)
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders.Any(o => string.IsNullOrEmpty(o.Logisticsno)))
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单" + action + "操作！");
                return null;
            }
            return orders;
        }

        private void tsCancelWaybillCode_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedDzmdOrders("取消");
            if (orders == null)
            {
                return;
            }
            if (orders.Any(o => (o.Logisticsprinttmpname ?? string.Empty).Contains("网点账号")))
            {
                XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                return;
            }
            if (XtraMessageBox.Show("取消的电子面单号次数达到限制时将不再能进行取消" + Environment.NewLine + "确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            // 按店铺打印的菜鸟面单可回收；京东平台自有单不能
            string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            if (printType == "ByShop")
            {
                OrderListPresenter.Cancel(orders);
            }
            else if (printType == "ByJdAlpha")
            {
                MessageBox.Show("京东平台自有打印不支持回收单号！");
            }
        }

        private void tsCancelMailNo_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedDzmdOrders("取消");
            if (orders == null)
            {
                return;
            }
            if (orders.Any(o => (o.Logisticsprinttmpname ?? string.Empty).Contains("中通") || (o.Logisticsprinttmpname ?? string.Empty).Contains("顺丰")))
            {
                XtraMessageBox.Show("已选订单中包含有中通或顺丰网点打印的订单（中通和顺丰网点暂不支持回收单号操作），请重新选择！");
                return;
            }
            if (XtraMessageBox.Show("确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            OrderListPresenter.CancelMailNo(orders);
        }

        private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedDzmdOrders("重新获取单号");
            if (orders == null || XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            // 按店铺打印、网点账号打印（或其电子面单）才能取新号
            string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            if (printType == "ByShop" || printType == "ByKdn" || orders.Any(o => (o.Logisticsprinttmpname ?? string.Empty).Contains("网点账号")))
            {
                OrderListPresenter.GetNewDzmdCode(orders);
            }
        }

        private void tsCreateGYLOrder_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要创建的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string logiComMsg = string.Empty;
            foreach (Bill_order order in orders)
            {
                if (!(order.Logisticscompany ?? string.Empty).Contains("汇通"))
                {
                    logiComMsg = "当前订单中包含有非百世快递的订单，无法创建百世供应链订单！";
                }
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    logiComMsg = "当前订单没有运单号，无法创建百世供应链订单！";
                }
            }
            if (!string.IsNullOrEmpty(logiComMsg))
            {
                XtraMessageBox.Show(logiComMsg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string msg = OrderListPresenter.CreateBSOrder(orders.Select(o => o.Id).ToList());
            XtraMessageBox.Show(string.IsNullOrEmpty(msg) ? "创建百世供应链订单成功" : msg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void toolStripSmsSend_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return;
            }
            OrderListPresenter.SendSmsMessage(orders, 2);
        }
        #endregion

        #region 快递信息
        public void InitcmbExpressCompany(IList<Bean> expressCompanyList)
        {
            if (expressCompanyList != null)
            {
                cmbExpressCompany.DisplayMember = "Name";
                cmbExpressCompany.ValueMember = "Value";
                cmbExpressCompany.DataSource = expressCompanyList;
            }
        }

        public void InitcmbShippingType(IList<Bean> shippingTypeList)
        {
            cmbShippingType.DisplayMember = "Name";
            cmbShippingType.ValueMember = "Value";
            cmbShippingType.DataSource = shippingTypeList;
        }

        /// <summary>
        /// 备注旗帜 0–5（其图标不随本工具发布，以空白代替）
        /// </summary>
        public void InitcmbEvolateImage()
        {
            cmbEvolateImage.DisplayMember = "Value";
            cmbEvolateImage.ValueMember = "Value";
            cmbEvolateImage.DataSource = Enumerable.Range(0, 6).Select(i => new BeanWithImg { Img = new Bitmap(16, 16), Value = i.ToString() }).ToList();
            cmbEvolateImage.SelectedIndex = 0;
        }

        public void SettingDistinct(string distinct, int distinctId)
        {
            txtCity.Text = distinct;
            txtCity.Tag = distinctId;
        }

        /// <summary>
        /// 选中订单的快递信息
        /// </summary>
        private void LoadExpressDetail(object sender, EventArgs e)
        {
            Bill_order order = getPreOrderEntity() == null ? null : getPreOrderEntity().billOrder;
            if (order == null || OrderListPresenter == null)
            {
                return;
            }
            // cleared first: Mono keeps a courier shown when the order's is not in the list, and 保存 would give it to the order
            cmbExpressCompany.SelectedIndex = -1;
            cmbExpressCompany.SelectedValue = order.Logisticscompanyid.ToString();
            cmbShippingType.SelectedValue = order.Shippingtype.ToString();
            cmbEvolateImage.SelectedValue = order.Orderremarkflag.ToString();
            txtlogisticsNo.Text = order.Logisticsno;
            SettingDistinct(order.Receiverdistrict, order.Receiverdistrictid);
            Bill_LogisticsNoCount logisticsNoCount = OrderListPresenter.GetLogisticsNoCountByOrderCode(order.Ordercode);
            txtSplitCode.Text = logisticsNoCount != null ? logisticsNoCount.LogisticsNo : string.Empty;
            lblPackageMessage.Text = "物流信息";
            dgvPackageFollowing.Rows.Clear();
        }

        private void btnExpressQuery_Click(object sender, EventArgs e)
        {
            dgvPackageFollowing.Rows.Clear();
            if (string.IsNullOrEmpty(txtlogisticsNo.Text))
            {
                return;
            }
            string message;
            IList<DeliveryDetails> deliveryList = OrderListPresenter.GetPackageDeliveryInfo(txtlogisticsNo.Text, DataConvert.ToInt(cmbExpressCompany.SelectedValue), out message);
            lblPackageMessage.Text = message != "ok" ? "查询物流信息失败，建议点击官网查询按钮到官网查询" : "物流信息";
            foreach (DeliveryDetails detail in deliveryList)
            {
                dgvPackageFollowing.Rows.Add(detail.ftime, detail.context);
            }
        }

        private void btnSearchOutlets_Click(object sender, EventArgs e)
        {
            Bill_order order = getPreOrderEntity() == null ? null : getPreOrderEntity().billOrder;
            string address = txtCity.Text.Trim() + (order == null ? string.Empty : order.Receiverstreetaddress);
            OrderListPresenter.ShowOutletsSearchPage(address, DataConvert.ToInt(cmbExpressCompany.SelectedValue));
        }
        #endregion

        /// <summary>
        /// 历史订单过多时的提示，指向工具栏的末端
        /// </summary>
        public void ShowTooltip()
        {
            OrderListPresenter.GetBillOrderHistoryCount(ref _totalCount, ref _monthCount);
            Point p = PointToScreen(tsPrintJobs.Location);
            OrderListPresenter.TooltipViewShow(new Point(p.X + tsPrintJobs.Width - tsdSysSetting.Width, p.Y + tsPrintJobs.Height), _totalCount, _monthCount);
        }
    }
}
