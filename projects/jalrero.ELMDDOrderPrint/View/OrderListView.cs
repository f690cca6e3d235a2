// OrderListView: the tool's main view; no part of this tool holds it, written in its plainest form after the other order tools' order list (the
// Kuaishou and Douyin tools' OrderListView, parts 127, 223): the shop choice with 添加网店; the orders with 订单状态 and 关键字; and one button
// for each dialog and job: 下载订单, 设置运单号, 发货, 拆单发货, 虚假发货预防 (OnStartButtonView: 预发货检测 / 异常物流跟踪), 商品简称, 发货地址,
// 打印提货单, 导出订单, 导出字段设置, 作废订单 and 恢复订单, each calling the tool's OrderListPresenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.ELMDDOrderPrint.View
{
    public class OrderListView : XtraUserControl
    {
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 140 };
        private readonly ComboBox cmbState = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 90 };
        private readonly TextBox txtKeyword = new TextBox { Width = 130 };
        private readonly DataGridView dgvOrderList = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };
        private readonly Label lblMessage = new Label { Dock = DockStyle.Bottom };

        public OrderListView()
        {
            Row(Caption("网店"), cmbShop, NewButton("添加网店", btnCreateNewShop_Click), Caption("订单状态"), cmbState, Caption("关键字"), txtKeyword,
                NewButton("查询", (s, e) => SearchData()));
            Row(NewButton("下载订单", (s, e) => { Presenter.DownloadOrders(ShopId); SearchData(); }),
                NewButton("设置运单号", (s, e) => OnSelected("请选择要设置运单号的订单！", SetWaybill)),
                NewButton("发货", (s, e) => OnSelected("请选择要发货的订单！", ids => Presenter.SendItem(ids))),
                NewButton("拆单发货", (s, e) => OnSelected("请选择要发货的订单！", ids => Presenter.SendSubItem(ids))),
                NewButton("虚假发货预防", btnExpressCheck_Click),
                NewButton("商品简称", (s, e) => { Presenter.ManageShortTitle(); SearchData(); }),
                NewButton("发货地址", (s, e) => Presenter.ManageDelivery()),
                NewButton("打印提货单", (s, e) => OnSelected("请选择要打印的订单！", ids => Presenter.PrintGoods(ids))),
                NewButton("导出订单", (s, e) => OnSelected("请选择要导出的订单！", ids => Presenter.ExportOrders(ids))),
                NewButton("导出字段设置", (s, e) => Presenter.SetExportColumns()),
                NewButton("作废订单", (s, e) => OnSelected("请选择要作废的订单！", ids => Presenter.AbandonOrder(ids))),
                NewButton("恢复订单", (s, e) => OnSelected("请选择要恢复的订单！", ids => Presenter.RecoveryOrder(ids))));
            foreach (string header in new[] { "订单编号", "订单状态", "收货人", "手机", "收货地址", "商品", "数量", "实付金额", "下单时间", "快递公司", "运单号", "物流信息" })
            {
                dgvOrderList.Columns.Add(header, header);
            }
            cmbShop.SelectedIndexChanged += (s, e) => SearchData();
            cmbState.SelectedIndexChanged += (s, e) => SearchData();
            Controls.Add(dgvOrderList);
            dgvOrderList.BringToFront();
            Controls.Add(lblMessage);
            Name = "OrderListView";
            Size = new Size(1100, 600);
        }

        public IOrderListPresenter Presenter { get; set; }

        private void Row(params Control[] controls)
        {
            FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            row.Controls.AddRange(controls);
            Controls.Add(row);
            row.BringToFront();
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

        /// <summary>
        /// 初始化：网店、订单状态（待发货），再查询
        /// </summary>
        public void InitView()
        {
            cmbShop.DataSource = Presenter.GetShop();
            cmbState.DataSource = new List<Bean>
            {
                new Bean { Name = "全部", Value = "-1" }, new Bean { Name = "待发货", Value = ((int)OrderStateEnum.等待发货).ToString() },
                new Bean { Name = "部分发货", Value = ((int)EnumOrderState.部分发货).ToString() }, new Bean { Name = "已发货", Value = ((int)OrderStateEnum.等待确认收货).ToString() },
                new Bean { Name = "交易成功", Value = ((int)OrderStateEnum.交易成功).ToString() }, new Bean { Name = "交易关闭", Value = ((int)OrderStateEnum.交易关闭).ToString() },
                new Bean { Name = "售后订单", Value = ((int)OrderStateEnum.InRefund).ToString() }, new Bean { Name = "已作废", Value = "-2" }
            };
            cmbState.SelectedIndex = 1;
            SearchData();
        }

        private int ShopId
        {
            get { return DataConvert.ToInt(cmbShop.SelectedValue); }
        }

        /// <summary>
        /// 查询选中网店、状态与关键字的订单
        /// </summary>
        public void SearchData()
        {
            if (Presenter == null || cmbState.SelectedValue == null)
            {
                return;
            }
            IList<Bill_order> orders = Presenter.GetOrderList(ShopId, DataConvert.ToInt(cmbState.SelectedValue), txtKeyword.Text.Trim());
            dgvOrderList.Rows.Clear();
            foreach (Bill_order order in orders)
            {
                string state = order.State == (int)EnumOrderState.部分发货 ? "部分发货" : OrderStateGetter.GetGetOrderStateByState(order.State);
                int row = dgvOrderList.Rows.Add(order.Ordercode, state, order.Receivername, order.Receivermobile, order.Receiverdistrict + " " + order.Receiverstreetaddress,
                    order.Productname, order.Nums, order.Payment, order.Tradetime, order.Logisticscompany, order.Logisticsno, order.ExpressMessage);
                dgvOrderList.Rows[row].Tag = order.Id;
            }
            lblMessage.Text = "共" + orders.Count + "条订单";
        }

        /// <summary>
        /// 对选中的订单执行操作后重新查询；没有选中时提示
        /// </summary>
        private void OnSelected(string noneMessage, Action<IList<int>> action)
        {
            IList<int> ids = dgvOrderList.SelectedRows.Cast<DataGridViewRow>().Select(r => (int)r.Tag).ToList();
            if (ids.Count == 0)
            {
                XtraMessageBox.Show(noneMessage, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            action(ids);
            SearchData();
        }

        private void btnCreateNewShop_Click(object sender, EventArgs e)
        {
            if (Presenter.CreateNewShop())
            {
                cmbShop.DataSource = Presenter.GetShop();
            }
        }

        /// <summary>
        /// 设置运单号：选快递公司、填运单号，写入所选订单
        /// </summary>
        private void SetWaybill(IList<int> ids)
        {
            using (XtraForm form = new XtraForm { Text = "设置运单号", ClientSize = new Size(300, 110), StartPosition = FormStartPosition.CenterParent })
            {
                ComboBox cmbCompany = new ComboBox { Location = new Point(80, 12), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Shipcompanyname", ValueMember = "Shipcompanyid" };
                TextBox txtWaybill = new TextBox { Location = new Point(80, 42), Width = 200 };
                SimpleButton ok = new SimpleButton { Text = "确定", Location = new Point(110, 75), DialogResult = DialogResult.OK };
                form.Controls.AddRange(new Control[] { new Label { Text = "快递公司", Location = new Point(10, 15), AutoSize = true }, cmbCompany,
                    new Label { Text = "运单号", Location = new Point(10, 45), AutoSize = true }, txtWaybill, ok });
                cmbCompany.DataSource = Presenter.GetShowShipCompnay();
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (cmbCompany.SelectedValue == null || txtWaybill.Text.Trim().Length == 0)
                {
                    XtraMessageBox.Show("请选择快递公司并填写运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                Presenter.SetWaybill(ids, DataConvert.ToInt(cmbCompany.SelectedValue), cmbCompany.Text.Replace("系统-", ""), txtWaybill.Text.Trim());
            }
        }

        /// <summary>
        /// 虚假发货预防：预发货检测（待发货订单）或异常物流跟踪（已发货订单）
        /// </summary>
        private void btnExpressCheck_Click(object sender, EventArgs e)
        {
            OnStartButtonView onStart = new OnStartButtonView(false);
            if (onStart.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            OnSelected("请选择要检测物流的订单！", ids => XtraMessageBox.Show(Presenter.CheckExpress(ids, onStart.BtState != 2), "提示信息"));
        }
    }
}
