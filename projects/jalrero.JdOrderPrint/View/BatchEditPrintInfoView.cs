// BatchEditPrintInfoView: the dialog 批量修改打印信息 of BatchEditPrintInfoPresenter; no part of this tool holds it, written after the Douyin
// tool's view of the same name (projects/jalrero.DOUYINOrderPrint/View) with the controls this tool's presenter touches: the sender, the express
// template, printer and start number (this tool's ShipTmpAndLogisticNoView, part 105), the orders with their waybill numbers (editable),
// 合并打印 (kept), 预览结果 and 确定 as the Amazon tool's (part 220): the numbers made from the start number are shown, or put on the orders
// and saved with the template and printer as the print settings; with an e-waybill template the numbers are fetched and the slips printed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.View
{
    public class BatchEditPrintInfoView : XtraForm
    {
        private readonly Label lblShowInfo = new Label { Dock = DockStyle.Top, Height = 22 };
        private readonly ChooseSalerView chooseSalerView1 = new ChooseSalerView { Dock = DockStyle.Top };
        private readonly ShipTmpAndLogisticNoView shipTmpAndLogisticNoView1 = new ShipTmpAndLogisticNoView { Dock = DockStyle.Top };
        private readonly DataGridView dgvPrintInfo = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly CheckBox chkMergePrint = new CheckBox { Location = new Point(10, 8), AutoSize = true, Text = "合并打印" };
        private IList<Bill_order> _billOrdersList;
        private Dictionary<int, string> _dicInfo;

        public BatchEditPrintInfoView()
        {
            Text = "批量修改打印信息";
            // as wide as the template row, which scales itself to the font as it is made (under Mono wider than designed)
            ClientSize = new Size(Math.Max(920, shipTmpAndLogisticNoView1.Width), 540);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            dgvPrintInfo.Columns.Add(new DataGridViewTextBoxColumn { Name = "Id", Visible = false });
            dgvPrintInfo.Columns.Add("sort", "序号");
            dgvPrintInfo.Columns.Add(new DataGridViewImageColumn { Name = "Sys", HeaderText = "平台" });
            foreach (string[] column in new[] { new[] { "shop", "网店" }, new[] { "orderCode", "订单编号" }, new[] { "productName", "商品" }, new[] { "receiverName", "收货人" },
                new[] { "logisticsCompany", "快递公司" }, new[] { "logisticsNo", "运单号" }, new[] { "isLogisticsPrinted", "快递单" } })
            {
                dgvPrintInfo.Columns.Add(column[0], column[1]);
                dgvPrintInfo.Columns[column[0]].ReadOnly = column[0] != "logisticsNo";
            }
            SimpleButton btnPreview = new SimpleButton { Text = "预览结果", Location = new Point(650, 5), Size = new Size(80, 25), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnPreview.Click += btnPreview_Click;
            SimpleButton btnOK = new SimpleButton { Text = "确定", Location = new Point(740, 5), Size = new Size(80, 25), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnOK.Click += btnOK_Click;
            SimpleButton btnCancle = new SimpleButton { Text = "取消", Location = new Point(830, 5), Size = new Size(80, 25), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnCancle.Click += delegate { Close(); };
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            // docked from the last added: the message and the template row at the top, the buttons at the bottom, the orders between
            Controls.AddRange(new Control[] { dgvPrintInfo, bottom, shipTmpAndLogisticNoView1, chooseSalerView1, lblShowInfo });
            bottom.Controls.AddRange(new Control[] { chkMergePrint, btnPreview, btnOK, btnCancle });
            Load += BatchEditPrintInfoView_Load;
            chkMergePrint.CheckedChanged += chkMergePrint_CheckedChanged;
        }

        public IBatchEditPrintInfoPresenter Presenter { get; set; }

        public XtraUserControl ChooseSalerView1
        {
            get { return chooseSalerView1; }
        }

        public XtraUserControl ViewShip
        {
            get { return shipTmpAndLogisticNoView1; }
        }

        /// <summary>
        /// 绑定订单（dicInfo：订单的商品信息）
        /// </summary>
        public void BindView(IList<Bill_order> billOrdersList, Dictionary<int, string> dicInfo)
        {
            dgvPrintInfo.Rows.Clear();
            _billOrdersList = billOrdersList;
            _dicInfo = dicInfo;
            int index = 1;
            foreach (Bill_order info in billOrdersList)
            {
                DataGridViewRow dr = dgvPrintInfo.Rows[dgvPrintInfo.Rows.Add()];
                dr.Cells["Id"].Value = info.Id;
                dr.Cells["sort"].Value = index++;
                Renrafen.ToolBox.DbEntity.Sys_shop shop = Presenter.GetSysShop(info.Shopid);
                if (shop != null)
                {
                    dr.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                    dr.Cells["shop"].Value = shop.Name;
                }
                dr.Cells["orderCode"].Value = info.Ordercode;
                dr.Cells["productName"].Value = dicInfo != null && dicInfo.ContainsKey(info.Id) ? dicInfo[info.Id] : info.Productname;
                dr.Cells["receiverName"].Value = info.Receivername;
                dr.Cells["logisticsCompany"].Value = info.Logisticscompany;
                dr.Cells["logisticsNo"].Value = info.Logisticsno;
                dr.Cells["isLogisticsPrinted"].Value = info.Islogisticsprinted == 1 ? "已打印" : "未打印";
            }
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 确定：电子面单模板取号打印；其他模板按起始运单号生成运单号，保存订单与打印设置
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string strMsg = Presenter.Check();
            if (strMsg.IndexOf("电子面单") >= 0)
            {
                if (!PrintDzmd(strMsg, false))
                {
                    return;
                }
            }
            else
            {
                if (GetOrder(strMsg) == null)
                {
                    return;
                }
                Presenter.OnUpdateBill(_billOrdersList);
                Presenter.SavePrintSet();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 预览结果：电子面单模板预览；其他模板把生成的运单号显示在列表中（不保存）
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            string strMsg = Presenter.Check();
            if (strMsg.IndexOf("电子面单") >= 0)
            {
                if (PrintDzmd(strMsg, true))
                {
                    BindView(_billOrdersList, _dicInfo);
                }
                return;
            }
            List<Bill_order> billList = GetOrder(strMsg);
            if (billList != null)
            {
                BindView(billList, _dicInfo);
            }
        }

        private bool PrintDzmd(string strMsg, bool isView)
        {
            return DzmdPrintRoute.Print(strMsg, kdName => Presenter.LogisticsPrintedViewDzmd(kdName, _billOrdersList, chkMergePrint.Checked, false, isView, false),
                Presenter.CheckIsExit, (isSF, isCaiNiao) => Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, isSF, isCaiNiao, isView, false, false, SysHelper.CurrSysId));
        }

        /// <summary>
        /// 按起始运单号生成运单号（列表中填写的运单号先记到订单上）；有提示时显示并返回 null
        /// </summary>
        private List<Bill_order> GetOrder(string strMsg)
        {
            if (!string.IsNullOrEmpty(strMsg))
            {
                XtraMessageBox.Show(strMsg, "操作提示");
                return null;
            }
            dgvPrintInfo.EndEdit();
            for (int i = 0; i < _billOrdersList.Count; i++)
            {
                _billOrdersList[i].Logisticsno = Convert.ToString(dgvPrintInfo.Rows[i].Cells["logisticsNo"].Value).Trim();
            }
            string errorMessage;
            Dictionary<string, IList<Bill_order>> dicBillorder = Presenter.AutoCreateLogisticNo(_billOrdersList, chkMergePrint.Checked, out errorMessage);
            if (!string.IsNullOrEmpty(errorMessage) || dicBillorder == null)
            {
                XtraMessageBox.Show(errorMessage, "操作提示");
                return null;
            }
            List<Bill_order> billList = new List<Bill_order>();
            foreach (IList<Bill_order> orders in dicBillorder.Values)
            {
                billList.AddRange(orders);
            }
            return billList;
        }

        private void BatchEditPrintInfoView_Load(object sender, EventArgs e)
        {
            chkMergePrint.Checked = DataConvert.ToInt(Presenter.GetUserConfig("AppConfig", "HasCheckMerge", "HasCheck", "0")) == 1;
        }

        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            int iCount = Presenter.GetTotalPrintCount(_billOrdersList, chkMergePrint.Checked);
            chkMergePrint.Text = (chkMergePrint.Checked ? "合并打印(合并后共" : "拆分打印(拆分后共") + iCount + ")单";
            Presenter.SaveUserConfig("AppConfig", "HasCheckMerge", "HasCheck", chkMergePrint.Checked ? "1" : "0");
        }

        public void ShowTips()
        {
            XtraMessageBox.Show("只有待发货的订单才能修改订单打印信息\r\n由于没有符合条件的数据，因此不予显示!", "重要提示");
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
                lblShowInfo.Text = "只有待发货的订单才能修改订单打印信息。有 " + count + " 条订单不符合条件将不予显示";
            }
        }
    }
}
