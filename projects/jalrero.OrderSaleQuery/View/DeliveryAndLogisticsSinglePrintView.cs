// DeliveryAndLogisticsSinglePrintView: the window (one printer) in which OrdersPrintPresenter.StartDeliveryAndLogisticsSingleView prints the delivery notes and
// express slips of the orders together; no part of this tool holds it. Written after the DYDD tool's (projects/jalrero.DYDDOrderPrint/View), with the controls
// its presenter and its buttons touch, laid out plainly; as the Amazon tool's (part 220): an e-waybill template's slips with the numbers of the
// shop's (ByShop) or the account's (TMS) subscription, and 切换到多台打印机同时打印模式.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;

namespace jalrero.OrderSaleQuery.View
{
    public class DeliveryAndLogisticsSinglePrintView : DevExpress.XtraEditors.XtraForm
    {
        private readonly DataGridView dgvPrintInfo = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true };
        private readonly ChooseSalerView chooseSalerView1 = new ChooseSalerView();
        private readonly ShipTmpAndLogisticNoView shipTmpAndLogisticNoView1 = new ShipTmpAndLogisticNoView();
        private readonly ChoosePrinterAndTmpView choosePrinterAndTmpView1 = new ChoosePrinterAndTmpView();
        private readonly CheckBox chkMergePrint = new CheckBox { AutoSize = true, Checked = true };
        private IList<Bill_order> _billOrderList;

        public DeliveryAndLogisticsSinglePrintView()
        {
            Text = "打印发货单和快递单";
            Icon = ToolServer.ToolBoxIcon;
            // as wide as the template row, which scales itself to the font as it is made (under Mono wider than designed)
            Width = Math.Max(900, shipTmpAndLogisticNoView1.Width + 30);
            Height = 640;
            StartPosition = FormStartPosition.CenterParent;
            string[] columns = { "Id", "sort", "orderCode", "buyerNick", "logisticsCompany", "logisticsNo", "isLogisticsPrinted", "isDeliveryPrinted" };
            string[] headers = { "Id", "序号", "订单编号", "买家昵称", "快递公司", "运单号", "快递单", "发货单" };
            for (int i = 0; i < columns.Length; i++)
            {
                dgvPrintInfo.Columns.Add(columns[i], headers[i]);
            }
            dgvPrintInfo.Columns["Id"].Visible = false;
            FlowLayoutPanel settings = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            settings.Controls.AddRange(new Control[] { chooseSalerView1, shipTmpAndLogisticNoView1, choosePrinterAndTmpView1 });
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.Add(chkMergePrint);
            AddButton(buttons, "打印快递单", (s, e) => PrintLogistics(true));
            AddButton(buttons, "预览快递单", (s, e) => PrintLogistics(false));
            AddButton(buttons, "打印发货单", (s, e) => PrintDelivery(true));
            AddButton(buttons, "预览发货单", (s, e) => PrintDelivery(false));
            AddButton(buttons, "取消", (s, e) => Close());
            LinkLabel linkLabel1 = new LinkLabel { Text = "切换到多台打印机同时打印模式", AutoSize = true, Margin = new Padding(3, 8, 3, 3) };
            linkLabel1.LinkClicked += delegate
            {
                Close();
                Presenter.DeliveryAndLogisticChangeView(_billOrderList);
            };
            buttons.Controls.Add(linkLabel1);
            Controls.Add(dgvPrintInfo);
            Controls.Add(settings);
            Controls.Add(buttons);
            chkMergePrint.CheckedChanged += (s, e) => MergerPrintChange();
        }

        public IOrdersPrintPresenter Presenter { get; set; }

        public DevExpress.XtraEditors.XtraUserControl ChooseSalerView1
        {
            get { return chooseSalerView1; }
        }

        public DevExpress.XtraEditors.XtraUserControl ShipTmpAndLogisticNoView
        {
            get { return shipTmpAndLogisticNoView1; }
        }

        public DevExpress.XtraEditors.XtraUserControl ChoosePrinterAndTmpView1
        {
            get { return choosePrinterAndTmpView1; }
        }

        public void InitView(IList<Bill_order> billOrderList)
        {
            dgvPrintInfo.Rows.Clear();
            _billOrderList = billOrderList;
            int sort = 1;
            foreach (Bill_order order in billOrderList)
            {
                DataGridViewRow row = dgvPrintInfo.Rows[dgvPrintInfo.Rows.Add()];
                row.Cells["Id"].Value = order.Id;
                row.Cells["sort"].Value = (sort++).ToString();
                row.Cells["orderCode"].Value = order.Ordercode;
                row.Cells["buyerNick"].Value = order.Buyernick;
                row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                row.Cells["logisticsNo"].Value = order.Logisticsno;
                row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 1 ? "已打印" : "未打印";
                row.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 1 ? "已打印" : "未打印";
                row.Tag = order;
            }
            MergerPrintChange();
        }

        /// <summary>
        /// The print numbers and express numbers the presenter gave the orders, matched by Id.
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                foreach (IList<Bill_order> orders in dicPrintNoAndOrderList.Values)
                {
                    foreach (Bill_order order in orders)
                    {
                        if (DataConvert.ToInt(row.Cells["Id"].Value) == order.Id)
                        {
                            row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                            row.Cells["logisticsNo"].Value = order.Logisticsno;
                            row.Tag = order;
                        }
                    }
                }
            }
        }

        private void PrintLogistics(bool isPrint)
        {
            string errMsg = Presenter.CheckSaler() + Presenter.CheckShipTmpAndLogisticNo();
            if (errMsg.IndexOf("电子面单") >= 0 && errMsg.IndexOf("请选择") < 0)
            {
                PrintDzmd(errMsg, isPrint);
                return;
            }
            if (!string.IsNullOrEmpty(errMsg))
            {
                MessageBox.Show(errMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (isPrint)
            {
                Presenter.LogisticsPrinted(_billOrderList, chkMergePrint.Checked);
            }
            else
            {
                Presenter.LogisticsPrintedView(_billOrderList, chkMergePrint.Checked, true);
            }
        }

        /// <summary>
        /// 电子面单模板（检查中名为电子面单）：按店铺（ByShop）或按账号（TMS）取号后打印或预览，菜鸟打印时须有菜鸟组件
        /// </summary>
        private void PrintDzmd(string checkResult, bool isPrint)
        {
            bool isSf = checkResult.IndexOf("顺丰") >= 0;
            bool isCaiNiaoPrint = checkResult.IndexOf("CaiNiaoPrint") >= 0;
            if (isCaiNiaoPrint && !Presenter.CheckIsExit())
            {
                if (XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                }
                return;
            }
            Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(_billOrderList[0].Shopid);
            int sysId = shop == null ? 0 : shop.Sysid;
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop") == "ByShop")
            {
                Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isSf, isCaiNiaoPrint, !isPrint, true, true, sysId);
            }
            else
            {
                Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isSf, isCaiNiaoPrint, !isPrint, true, true, sysId);
            }
        }

        private void PrintDelivery(bool isPrint)
        {
            string errMsg = Presenter.CheckSaler() + Presenter.CheckPrinterAndTmp();
            if (!string.IsNullOrEmpty(errMsg))
            {
                MessageBox.Show(errMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (isPrint)
            {
                Presenter.DeliveryPrinted(_billOrderList, chkMergePrint.Checked);
            }
            else
            {
                Presenter.DeliveryPrintedView(_billOrderList, chkMergePrint.Checked);
            }
        }

        private void MergerPrintChange()
        {
            int count = Presenter.GetTotalPrintCount(_billOrderList, chkMergePrint.Checked);
            chkMergePrint.Text = (chkMergePrint.Checked ? "合并打印(合并后共" : "拆分打印(拆分后共") + count + "单)";
        }

        internal static void AddButton(Control panel, string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            panel.Controls.Add(button);
        }
    }
}
