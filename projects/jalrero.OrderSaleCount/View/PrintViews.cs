// The print windows that OrdersPrintPresenter (part 065) opens: no part of this tool holds them. Written after the order query tool's
// first-commit ones (part 071: DeliveryPrintView, LogisticsSinglePrintView, LogisticsPluralityPrintView, LogisticsPrintSetView, the same
// older version) and the Douyin distribution tool's written ones, with only the members this presenter calls and the buttons that call
// its print methods, laid out plainly.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;

namespace jalrero.OrderSaleCount.View
{
    /// <summary>
    /// The chosen orders in a grid, the choosers the presenter starts, 合并打印 and a row of buttons.
    /// </summary>
    public class OrderPrintViewBase : XtraForm
    {
        protected readonly DataGridView dgvPrintInfo = new DataGridView { Dock = DockStyle.Top, Height = 200, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = SystemColors.Window };
        protected readonly FlowLayoutPanel panelSet = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        protected readonly FlowLayoutPanel panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        protected readonly CheckBox chkMergePrint = new CheckBox { Text = "合并打印", Checked = true, AutoSize = true };
        protected IList<Bill_order> _billOrderList;

        public IOrdersPrintPresenter Presenter { get; set; }

        public OrderPrintViewBase()
        {
            ClientSize = new Size(760, 520);
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            foreach (string column in new[] { "订单编号", "网店", "收货人", "商品名称", "快递公司", "运单号", "打印状态" })
            {
                dgvPrintInfo.Columns.Add(column, column);
            }
            Controls.Add(panelSet);
            Controls.Add(dgvPrintInfo);
            Controls.Add(panelButtons);
            // the choosers scale themselves to the font as they are made (under Mono wider and taller than designed): the window takes them whole
            Load += delegate { ClientSize += new Size(Math.Max(0, panelSet.PreferredSize.Width - panelSet.Width), Math.Max(0, panelSet.PreferredSize.Height - panelSet.Height)); };
        }

        protected void AddButton(string text, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Text = text, Size = new Size(100, 26) };
            button.Click += click;
            panelButtons.Controls.Add(button);
        }

        public void InitView(IList<Bill_order> billOrderList)
        {
            _billOrderList = billOrderList;
            FillGrid(billOrderList);
        }

        private void FillGrid(IEnumerable<Bill_order> orders)
        {
            dgvPrintInfo.Rows.Clear();
            foreach (Bill_order order in orders)
            {
                var shop = Presenter.GetShopById(order.Shopid);
                int index = dgvPrintInfo.Rows.Add(order.Ordercode, shop == null ? string.Empty : shop.Name, order.Receivername, order.Productname,
                    order.Logisticscompany, order.Logisticsno, (order.Islogisticsprinted == 1 ? "快递单已打印 " : "") + (order.Isdeliveryprinted == 1 ? "发货单已打印" : ""));
                dgvPrintInfo.Rows[index].Tag = order;
            }
        }

        /// <summary>
        /// The orders with the waybill numbers the presenter gave them (one key a waybill or print number).
        /// </summary>
        public void RefDataGrid(IDictionary<string, IList<Bill_order>> billOrderDic)
        {
            List<Bill_order> orders = new List<Bill_order>();
            foreach (IList<Bill_order> list in billOrderDic.Values)
            {
                orders.AddRange(list);
            }
            _billOrderList = orders;
            FillGrid(orders);
        }

        public void ShowMsg(string msg)
        {
            XtraMessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Empty when every check passes, else the messages to show.
        /// </summary>
        protected bool Checked(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return true;
            }
            ShowMsg(message);
            return false;
        }

        /// <summary>
        /// The orders by print number.
        /// </summary>
        protected static Dictionary<string, IList<Bill_order>> PrintNoAndOrderList(IEnumerable<Bill_order> orders)
        {
            Dictionary<string, IList<Bill_order>> dicPrintNo = new Dictionary<string, IList<Bill_order>>();
            foreach (Bill_order order in orders)
            {
                string printNo = order.Deliveryprintno ?? string.Empty;
                if (!dicPrintNo.ContainsKey(printNo))
                {
                    dicPrintNo.Add(printNo, new List<Bill_order>());
                }
                dicPrintNo[printNo].Add(order);
            }
            return dicPrintNo;
        }

        /// <summary>
        /// The orders by express printer, then by print number.
        /// </summary>
        protected static Dictionary<string, Dictionary<string, IList<Bill_order>>> PrintNameAndSinglePrintInfo(IEnumerable<Bill_order> orders)
        {
            Dictionary<string, List<Bill_order>> byPrinter = new Dictionary<string, List<Bill_order>>();
            foreach (Bill_order order in orders)
            {
                string printer = order.Logisticsprinter ?? string.Empty;
                if (!byPrinter.ContainsKey(printer))
                {
                    byPrinter.Add(printer, new List<Bill_order>());
                }
                byPrinter[printer].Add(order);
            }
            Dictionary<string, Dictionary<string, IList<Bill_order>>> dic = new Dictionary<string, Dictionary<string, IList<Bill_order>>>();
            foreach (KeyValuePair<string, List<Bill_order>> printer in byPrinter)
            {
                dic.Add(printer.Key, PrintNoAndOrderList(printer.Value));
            }
            return dic;
        }
    }

    /// <summary>
    /// 打印发货单
    /// </summary>
    public class DeliveryPrintView : OrderPrintViewBase
    {
        private readonly ChooseSalerView chooseSalerView1 = new ChooseSalerView();
        private readonly ChoosePrinterAndTmpView choosePrinterAndTmpView1 = new ChoosePrinterAndTmpView();

        public DeliveryPrintView()
        {
            Text = "打印发货单";
            panelSet.Controls.AddRange(new Control[] { chooseSalerView1, choosePrinterAndTmpView1, chkMergePrint });
            AddButton("取消", delegate { Close(); });
            AddButton("立即打印", delegate
            {
                if (Checked(Presenter.CheckSaler() + Presenter.CheckPrinterAndTmp()))
                {
                    Presenter.DeliveryPrinted(_billOrderList, chkMergePrint.Checked);
                    Close();
                }
            });
            AddButton("打印预览", delegate
            {
                if (Checked(Presenter.CheckSaler() + Presenter.CheckPrinterAndTmp()))
                {
                    Presenter.DeliveryPrintedView(_billOrderList, chkMergePrint.Checked);
                }
            });
            AddButton("发货单模板管理", delegate { Presenter.StartInvoiceTemplateManageView(); });
            chkMergePrint.CheckedChanged += delegate { ShowPrintCount(); };
            VisibleChanged += delegate
            {
                if (Visible)
                {
                    ShowPrintCount();
                }
            };
        }

        /// <summary>
        /// 合并打印或拆分打印后共打几单（part 228 的打印窗口）
        /// </summary>
        private void ShowPrintCount()
        {
            int count = Presenter.GetTotalPrintCount(_billOrderList, chkMergePrint.Checked);
            chkMergePrint.Text = (chkMergePrint.Checked ? "合并打印(合并后共" : "拆分打印(拆分后共") + count + ")单";
        }

        public XtraUserControl ChooseSalerView1 { get { return chooseSalerView1; } }
        public XtraUserControl ChoosePrinterAndTmpView1 { get { return choosePrinterAndTmpView1; } }
    }

    /// <summary>
    /// 打印快递单 (one printer): a plain template prints through the print stand-in; an e-waybill template fetches the numbers of its
    /// courier (the one the template names) first.
    /// </summary>
    public class LogisticsSinglePrintView : OrderPrintViewBase
    {
        private readonly ChooseSalerView chooseSalerView1 = new ChooseSalerView();
        private readonly ShipTmpAndLogisticNoView shipTmpAndLogisticNoView = new ShipTmpAndLogisticNoView();

        public LogisticsSinglePrintView()
        {
            Text = "打印快递单";
            panelSet.Controls.AddRange(new Control[] { chooseSalerView1, shipTmpAndLogisticNoView, chkMergePrint });
            AddButton("取消", delegate { Close(); });
            AddButton("立即打印", delegate { Print(true); });
            AddButton("打印预览", delegate { Print(false); });
            AddButton("多打印机打印", delegate
            {
                Close();
                Presenter.LogisticsChangeView(_billOrderList);
            });
        }

        public XtraUserControl ChooseSalerView1 { get { return chooseSalerView1; } }
        public XtraUserControl ShipTmpAndLogisticNoView { get { return shipTmpAndLogisticNoView; } }

        private void Print(bool isPrint)
        {
            string check = Presenter.CheckSaler() + Presenter.CheckShipTmpAndLogisticNo();
            if (check == "电子面单")
            {
                string kdName = CourierOf(shipTmpAndLogisticNoView.CurrentShipTemplate.ShipTemplateName);
                if (isPrint)
                {
                    Presenter.LogisticsPrintedDzmd(kdName, _billOrderList, chkMergePrint.Checked, false);
                }
                else
                {
                    Presenter.LogisticsPrintedViewDzmd(kdName, _billOrderList, chkMergePrint.Checked, false);
                }
            }
            else if (Checked(check))
            {
                if (isPrint)
                {
                    Presenter.LogisticsPrinted(_billOrderList, chkMergePrint.Checked);
                }
                else
                {
                    Presenter.LogisticsPrintedView(_billOrderList, chkMergePrint.Checked, false);
                }
            }
            else
            {
                return;
            }
            if (isPrint)
            {
                Close();
            }
        }

        /// <summary>
        /// The courier whose network account the e-waybill calls take (圆通, 中通, 韵达, ...), as the template's name gives it.
        /// </summary>
        private static string CourierOf(string templateName)
        {
            foreach (string name in new[] { "圆通", "中通", "韵达", "申通", "安能", "顺丰" })
            {
                if (templateName.IndexOf(name, StringComparison.Ordinal) >= 0)
                {
                    return name;
                }
            }
            return templateName;
        }

        public void printRecommand()
        {
            MessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// 打印快递单 with several printers: each order's printer and print number are set by 设置打印信息 (LogisticsPrintSetView).
    /// </summary>
    public class LogisticsPluralityPrintView : OrderPrintViewBase
    {
        private readonly ChooseSalerView chooseSalerView1 = new ChooseSalerView();

        public LogisticsPluralityPrintView()
        {
            Text = "打印快递单(多打印机)";
            dgvPrintInfo.MultiSelect = true;
            panelSet.Controls.Add(chooseSalerView1);
            AddButton("取消", delegate { Close(); });
            AddButton("立即打印", delegate
            {
                if (Checked(Presenter.CheckSaler() + UnsetOrders()))
                {
                    Presenter.LogisticsPluralityPrinted(PrintNameAndSinglePrintInfo(_billOrderList));
                    Close();
                }
            });
            AddButton("打印预览", delegate
            {
                if (Checked(Presenter.CheckSaler() + UnsetOrders()))
                {
                    Presenter.LogisticsPluralityPrintedView(PrintNoAndOrderList(_billOrderList));
                }
            });
            AddButton("设置打印信息", delegate
            {
                List<Bill_order> selected = new List<Bill_order>();
                foreach (DataGridViewRow row in dgvPrintInfo.SelectedRows)
                {
                    selected.Add((Bill_order)row.Tag);
                }
                if (selected.Count <= 0)
                {
                    MessageBox.Show("请选择想要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                Presenter.StartLogisticsPrintSetView(selected);
            });
        }

        public XtraUserControl ChooseSalerView1 { get { return chooseSalerView1; } }

        private string UnsetOrders()
        {
            foreach (Bill_order order in _billOrderList)
            {
                if (string.IsNullOrEmpty(order.Logisticsprinter) || string.IsNullOrEmpty(order.Deliveryprintno))
                {
                    return "请先设置每个订单的打印信息";
                }
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// 设置打印信息: the template, printer and first waybill number for the chosen orders of the several-printer window.
    /// </summary>
    public class LogisticsPrintSetView : OrderPrintViewBase
    {
        private readonly ShipTmpAndLogisticNoView shipTmpAndLogisticNoView = new ShipTmpAndLogisticNoView();

        public LogisticsPrintSetView()
        {
            Text = "设置打印信息";
            panelSet.Controls.AddRange(new Control[] { shipTmpAndLogisticNoView, chkMergePrint });
            AddButton("取消", delegate { Close(); });
            AddButton("确定", delegate
            {
                string check = Presenter.CheckShipTmpAndLogisticNo();
                if (check == "电子面单")
                {
                    Presenter.SetPrintInfoDzmd(_billOrderList, chkMergePrint.Checked, false, false);
                }
                else if (Checked(check))
                {
                    string result = Presenter.SetPrintInfo(_billOrderList, chkMergePrint.Checked);
                    Checked(result);
                }
            });
        }

        public XtraUserControl ShipTmpAndLogisticNoView { get { return shipTmpAndLogisticNoView; } }

        /// <summary>
        /// The e-waybill service of this courier is not bought or has too few numbers left.
        /// </summary>
        public void QuantityTips(string logisticsCompany)
        {
            ShowMsg("您的" + logisticsCompany + "电子面单余额不足或未开通，请先开通或充值后再打印");
        }
    }

    /// <summary>
    /// 套打 (delivery note and express slip together), one printer.
    /// </summary>
    public class DeliveryAndLogisticsSinglePrintView : OrderPrintViewBase
    {
        private readonly ChooseSalerView chooseSalerView1 = new ChooseSalerView();
        private readonly ShipTmpAndLogisticNoView shipTmpAndLogisticNoView = new ShipTmpAndLogisticNoView();
        private readonly ChoosePrinterAndTmpView choosePrinterAndTmpView1 = new ChoosePrinterAndTmpView();

        public DeliveryAndLogisticsSinglePrintView()
        {
            Text = "打印快递单和发货单";
            panelSet.Controls.AddRange(new Control[] { chooseSalerView1, shipTmpAndLogisticNoView, choosePrinterAndTmpView1, chkMergePrint });
            AddButton("取消", delegate { Close(); });
            AddButton("立即打印", delegate
            {
                if (Checked(Presenter.CheckSaler() + Presenter.CheckShipTmpAndLogisticNo() + Presenter.CheckPrinterAndTmp()))
                {
                    Presenter.LogisticsPrinted(_billOrderList, chkMergePrint.Checked);
                    Presenter.DeliveryPrinted(_billOrderList, chkMergePrint.Checked);
                    Close();
                }
            });
            AddButton("打印预览", delegate
            {
                if (Checked(Presenter.CheckSaler() + Presenter.CheckShipTmpAndLogisticNo() + Presenter.CheckPrinterAndTmp()))
                {
                    Presenter.LogisticsPrintedView(_billOrderList, chkMergePrint.Checked, true);
                }
            });
            AddButton("多打印机打印", delegate
            {
                Close();
                Presenter.DeliveryAndLogisticChangeView(_billOrderList);
            });
        }

        public XtraUserControl ChooseSalerView1 { get { return chooseSalerView1; } }
        public XtraUserControl ShipTmpAndLogisticNoView { get { return shipTmpAndLogisticNoView; } }
        public XtraUserControl ChoosePrinterAndTmpView1 { get { return choosePrinterAndTmpView1; } }
    }

    /// <summary>
    /// 套打 with several express printers (each order's printer and print number already set).
    /// </summary>
    public class DeliveryAndLogisticsPluralityPrintView : OrderPrintViewBase
    {
        private readonly ChooseSalerView chooseSalerView1 = new ChooseSalerView();
        private readonly ChoosePrinterAndTmpView choosePrinterAndTmpView1 = new ChoosePrinterAndTmpView();

        public DeliveryAndLogisticsPluralityPrintView()
        {
            Text = "打印快递单和发货单(多打印机)";
            panelSet.Controls.AddRange(new Control[] { chooseSalerView1, choosePrinterAndTmpView1, chkMergePrint });
            AddButton("取消", delegate { Close(); });
            AddButton("立即打印", delegate
            {
                if (Checked(Presenter.CheckSaler() + Presenter.CheckPrinterAndTmp()))
                {
                    Presenter.LogisticsPluralityPrinted(PrintNameAndSinglePrintInfo(_billOrderList));
                    Presenter.DeliveryPrinted(_billOrderList, chkMergePrint.Checked);
                    Close();
                }
            });
        }

        public XtraUserControl ChooseSalerView1 { get { return chooseSalerView1; } }
        public XtraUserControl ChoosePrinterAndTmpView1 { get { return choosePrinterAndTmpView1; } }
    }
}
