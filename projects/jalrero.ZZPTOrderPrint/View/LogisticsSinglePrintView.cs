// LogisticsSinglePrintView: the express-slip print dialog (打印快递单) of OrdersPrintPresenter; no part of this tool holds it, written after the
// Kuaishou tool's (part 127) with the controls its code and presenter touch: the orders with their courier and waybill, the sender, the
// template/printer/waybill part, 合并打印, 打印 and 预览. A template of 京东快递 prints through the JD half of the presenter (JD e-waybills).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.ZZPTOrderPrint.View
{
    public class LogisticsSinglePrintView : XtraForm
    {
        protected readonly DataGridView dgvPrintInfo = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        protected readonly CheckBox chkMergePrint = new CheckBox { Text = "合并打印", AutoSize = true };
        protected readonly FlowLayoutPanel buttonRow = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
        protected IList<Bill_order> _billOrderList;

        public LogisticsSinglePrintView()
        {
            Text = "打印快递单";
            Size = new Size(900, 480);
            StartPosition = FormStartPosition.CenterParent;
            foreach (string[] column in new[] { new[] { "id", "ID" }, new[] { "shop", "网店" }, new[] { "orderCode", "订单编号" }, new[] { "buyerNick", "买家" },
                new[] { "receiverName", "收货人" }, new[] { "logisticsCompany", "快递公司" }, new[] { "logisticsNo", "运单号" } })
            {
                dgvPrintInfo.Columns.Add(column[0], column[1]);
            }
            dgvPrintInfo.Columns["id"].Visible = false;
            ChooseSalerView1 = new ChooseSalerView { Dock = DockStyle.Top };
            ShipTmpAndLogisticNoView = new ShipTmpAndLogisticNoView { Dock = DockStyle.Top };
            Button btnCancel = new Button { Text = "取消" };
            Button btnPrint = new Button { Text = "打印" };
            Button btnPrintView = new Button { Text = "预览" };
            btnCancel.Click += delegate { Close(); };
            btnPrint.Click += delegate { Print(true); };
            btnPrintView.Click += delegate { Print(false); };
            buttonRow.Controls.AddRange(new Control[] { btnCancel, btnPrint, btnPrintView, chkMergePrint });
            Controls.Add(dgvPrintInfo);
            Controls.Add(ShipTmpAndLogisticNoView);
            Controls.Add(ChooseSalerView1);
            Controls.Add(buttonRow);
        }

        public IOrdersPrintPresenter Presenter { get; set; }

        public ChooseSalerView ChooseSalerView1 { get; private set; }

        public ShipTmpAndLogisticNoView ShipTmpAndLogisticNoView { get; private set; }

        /// <summary>
        /// 列出要打印的订单
        /// </summary>
        public void InitView(IList<Bill_order> billOrderList)
        {
            dgvPrintInfo.Rows.Clear();
            _billOrderList = billOrderList;
            foreach (Bill_order order in billOrderList)
            {
                DataGridViewRow item = dgvPrintInfo.Rows[dgvPrintInfo.Rows.Add()];
                item.Cells["id"].Value = order.Id;
                Sys_shop shop = Presenter.GetShopById(order.Shopid);
                item.Cells["shop"].Value = shop == null ? string.Empty : shop.Name;
                item.Cells["orderCode"].Value = order.Ordercode;
                item.Cells["buyerNick"].Value = order.Buyernick;
                item.Cells["receiverName"].Value = order.Receivername;
                item.Cells["logisticsCompany"].Value = order.Logisticscompany;
                item.Cells["logisticsNo"].Value = order.Logisticsno;
            }
        }

        /// <summary>
        /// 打印或预览：京东快递模板走京东电子面单，其余按模板打印（未选模板、未选京东店铺时不打印，返回false）
        /// </summary>
        protected virtual bool Print(bool isPrint)
        {
            string errorMsg = ShipTmpAndLogisticNoView.Check();
            if (!string.IsNullOrEmpty(errorMsg))
            {
                ShowMsg(errorMsg);
                return false;
            }
            if (ShipTmpAndLogisticNoView.CurrentShipTemplate.ShipTemplateName.Contains("京东快递"))
            {
                if (string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "RRD-JDShopId", "")))
                {
                    MessageBox.Show("请先选择将要使用的京东店铺！");
                    return false;
                }
                Presenter.LogisticsPrintedViewJD(_billOrderList, chkMergePrint.Checked, this is DeliveryAndLogisticsSinglePrintView, isPrint, false);
            }
            else if (isPrint)
            {
                Presenter.LogisticsPrinted(_billOrderList, chkMergePrint.Checked);
            }
            else
            {
                Presenter.LogisticsPrintedView(_billOrderList, chkMergePrint.Checked, this is DeliveryAndLogisticsSinglePrintView);
            }
            if (isPrint)
            {
                Close();
            }
            return true;
        }

        public void ShowMsg(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 列表显示分配到的快递公司和运单号
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            foreach (DataGridViewRow dr in dgvPrintInfo.Rows)
            {
                foreach (string billNo in dicPrintNoAndOrderList.Keys)
                {
                    foreach (Bill_order order in dicPrintNoAndOrderList[billNo])
                    {
                        if (DataConvert.ToInt(dr.Cells["id"].Value) == order.Id)
                        {
                            dr.Cells["logisticsCompany"].Value = order.Logisticscompany;
                            dr.Cells["logisticsNo"].Value = order.Logisticsno;
                            dr.Tag = order;
                        }
                    }
                }
            }
        }

        public void ShowJDShopTip()
        {
            Presenter.ShowJDShop();
        }
    }

    /// <summary>
    /// 打印快递单和发货单：快递单打印后按所选发货单模板打印同一批订单的发货单
    /// </summary>
    public class DeliveryAndLogisticsSinglePrintView : LogisticsSinglePrintView
    {
        private readonly ComboBox cmbInvoiceTmp = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Tmpname", Width = 150 };

        public DeliveryAndLogisticsSinglePrintView()
        {
            Text = "打印快递单和发货单";
            buttonRow.Controls.Add(cmbInvoiceTmp);
            buttonRow.Controls.Add(new Label { Text = "发货单模板", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
        }

        public new void InitView(IList<Bill_order> billOrderList)
        {
            base.InitView(billOrderList);
            cmbInvoiceTmp.DataSource = Presenter.GetAllInvoiceTem();
        }

        protected override bool Print(bool isPrint)
        {
            if (string.IsNullOrEmpty(cmbInvoiceTmp.Text))
            {
                ShowMsg("请选择发货单模板");
                return false;
            }
            if (!base.Print(isPrint))
            {
                return false;
            }
            if (isPrint)
            {
                Presenter.DeliveryPrinted(_billOrderList, chkMergePrint.Checked, ShipTmpAndLogisticNoView.Printer, cmbInvoiceTmp.Text.Trim(), false);
            }
            return true;
        }
    }
}
