// BatchEditPrintInfoView: the 打印信息 dialog of BatchEditPrintInfoPresenter (批量修改 → 打印信息); no part of this tool holds it, written in its
// plainest form from the presenter's calls, as the Taobao tool's (part 137) and the Amazon tool's (part 220) lay it out: the chosen orders,
// the sender and the express template/printer/start number choosers, 合并打印 (kept), 预览结果 (the numbers shown, not saved), 确定 (the
// numbers made from the start number saved to the orders, and the printer and template to the print settings; with an e-waybill template
// the numbers are fetched and the slips printed) and 取消.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleQuery.View
{
    public class BatchEditPrintInfoView : XtraForm
    {
        private readonly DataGridView dgvPrintInfo = new DataGridView { Dock = DockStyle.Top, Height = 200, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly CheckBox chkMergePrint = new CheckBox { Text = "合并打印", AutoSize = true };
        private readonly Label lblShowInfo = new Label { AutoSize = true, ForeColor = Color.Red };
        private IList<Bill_order> _billOrdersList;
        private Dictionary<int, string> _dicInfo;
        private readonly ChooseSalerView chooseSalerView1 = new ChooseSalerView();

        public readonly ShipTmpAndLogisticNoView ViewShip = new ShipTmpAndLogisticNoView();

        public IBatchEditPrintInfoPresenter Presenter { get; set; }

        public XtraUserControl ChooseSalerView1
        {
            get { return chooseSalerView1; }
        }

        public BatchEditPrintInfoView()
        {
            Text = "修改打印信息";
            // as wide as the template row, which scales itself to the font as it is made (under Mono wider than designed)
            ClientSize = new Size(Math.Max(900, ViewShip.Width + 20), 560);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            dgvPrintInfo.Columns.Add("Ordercode", "订单编号");
            dgvPrintInfo.Columns.Add("Productname", "商品名称");
            dgvPrintInfo.Columns.Add("Receivername", "收货人");
            dgvPrintInfo.Columns.Add("Logisticscompany", "快递公司");
            dgvPrintInfo.Columns.Add("Logisticsno", "运单号");
            FlowLayoutPanel middle = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            middle.Controls.AddRange(new Control[] { lblShowInfo, chooseSalerView1, ViewShip, chkMergePrint });
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            SimpleButton btnCancle = new SimpleButton { Text = "取消" };
            SimpleButton btnOK = new SimpleButton { Text = "确定" };
            SimpleButton btnPreview = new SimpleButton { Text = "预览结果" };
            btnCancle.Click += delegate { DialogResult = DialogResult.Cancel; };
            btnOK.Click += btnOK_Click;
            btnPreview.Click += btnPreview_Click;
            buttons.Controls.AddRange(new Control[] { btnCancle, btnOK, btnPreview });
            Controls.Add(middle);
            Controls.Add(buttons);
            Controls.Add(dgvPrintInfo);
            Load += delegate { chkMergePrint.Checked = DataConvert.ToInt(Presenter.GetUserConfig("AppConfig", "HasCheckMerge", "HasCheck", "0")) == 1; };
            chkMergePrint.CheckedChanged += delegate
            {
                chkMergePrint.Text = (chkMergePrint.Checked ? "合并打印(合并后共" : "拆分打印(拆分后共") + Presenter.GetTotalPrintCount(_billOrdersList, chkMergePrint.Checked) + ")单";
                Presenter.SaveUserConfig("AppConfig", "HasCheckMerge", "HasCheck", chkMergePrint.Checked ? "1" : "0");
            };
        }

        public void BindView(IList<Bill_order> billOrdersList, Dictionary<int, string> dicInfo)
        {
            dgvPrintInfo.Rows.Clear();
            _billOrdersList = billOrdersList;
            _dicInfo = dicInfo;
            foreach (Bill_order order in billOrdersList)
            {
                string products;
                dgvPrintInfo.Rows.Add(order.Ordercode, dicInfo != null && dicInfo.TryGetValue(order.Id, out products) ? products : order.Productname,
                    order.Receivername, order.Logisticscompany, order.Logisticsno);
            }
        }

        public void ShowTips()
        {
            XtraMessageBox.Show("只有待付款、待发货的订单才能修改订单打印信息\r\n由于没有符合条件的数据，因此不予显示!", "重要提示");
        }

        public DialogResult ShowChoose()
        {
            return XtraMessageBox.Show("当前修改的订单中，存在已打印订单，修改打印信息后，将改变原来的快递公司、运单号等信息。\n" +
                "您确定要修改全部吗？选择[是]修改全部订单，选择[否]仅修改未打印订单", "操作提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public void Show(int count)
        {
            if (count > 0)
            {
                lblShowInfo.Text = "只有待付款、待发货的订单才能修改订单打印信息。有 " + count + " 条订单不符合条件将不予显示";
            }
        }

        /// <summary>
        /// 确定：电子面单模板取号打印；其他模板按起始运单号生成运单号，保存订单与打印设置
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string message = Presenter.Check();
            if (message.IndexOf("电子面单") >= 0)
            {
                if (!PrintDzmd(message, false))
                {
                    return;
                }
            }
            else
            {
                if (GetOrder(message) == null)
                {
                    return;
                }
                Presenter.OnUpdateBill(_billOrdersList);
                Presenter.SavePrintSet();
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 预览结果：电子面单模板预览；其他模板把生成的运单号显示在列表中（不保存）
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            string message = Presenter.Check();
            if (message.IndexOf("电子面单") >= 0)
            {
                if (PrintDzmd(message, true))
                {
                    BindView(_billOrdersList, _dicInfo);
                }
                return;
            }
            List<Bill_order> list = GetOrder(message);
            if (list != null)
            {
                BindView(list, _dicInfo);
            }
        }

        private bool PrintDzmd(string message, bool isView)
        {
            return DzmdPrintRoute.Print(message, kdName => Presenter.LogisticsPrintedViewDzmd(kdName, _billOrdersList, chkMergePrint.Checked, false, isView, false),
                Presenter.CheckIsExit, (isSF, isCaiNiao) => Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, isSF, isCaiNiao, isView, false, false, 1));
        }

        /// <summary>
        /// 按起始运单号生成运单号；有提示时显示并返回 null
        /// </summary>
        private List<Bill_order> GetOrder(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show(message, "操作提示");
                return null;
            }
            string errorMessage;
            Dictionary<string, IList<Bill_order>> dicBillorder = Presenter.AutoCreateLogisticNo(_billOrdersList, chkMergePrint.Checked, out errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                XtraMessageBox.Show(errorMessage, "操作提示");
                return null;
            }
            if (dicBillorder == null || dicBillorder.Count < 1)
            {
                return null;
            }
            List<Bill_order> list = new List<Bill_order>();
            foreach (IList<Bill_order> orders in dicBillorder.Values)
            {
                list.AddRange(orders);
            }
            return list;
        }
    }
}
