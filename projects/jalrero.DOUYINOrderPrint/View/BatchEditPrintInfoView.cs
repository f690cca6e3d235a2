// BatchEditPrintInfoView: the dialog 批量修改打印信息 of BatchEditPrintInfoPresenter (part 186); no part of this tool holds it, written after the
// sister tools' view of the same name (projects/jalrero.AliC2MOrderPrint/View, after the Taobao tool's, part 137) with the controls its
// presenter touches: the sender (ChooseSalerView), the express template and printer (ShipTmpAndLogisticNoView), the orders with their
// waybill numbers (editable) and 合并打印. 确定 puts the template's courier and the typed numbers on the orders and saves them; with a
// Douyin e-waybill template it fetches the numbers and prints the slips instead, which 预览结果 previews (part 220).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using jalrero.DOUYINOrderPrint.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.DOUYINOrderPrint.View
{
    public class BatchEditPrintInfoView : XtraForm
    {
        private readonly Label lblShowInfo = new Label { Location = new Point(10, 8), AutoSize = true };
        private readonly ChooseSalerView chooseSalerView1 = new ChooseSalerView { Location = new Point(10, 30), Height = 60 };
        private readonly ShipTmpAndLogisticNoView shipTmpAndLogisticNoView1 = new ShipTmpAndLogisticNoView { Location = new Point(10, 95), Width = 760 };
        private readonly DataGridView dgvPrintInfo = new DataGridView { Location = new Point(10, 132), Size = new Size(760, 300), AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly CheckBox chkMergePrint = new CheckBox { Location = new Point(10, 442), AutoSize = true, Text = "合并打印" };
        private IList<Bill_order> _billOrdersList;
        private Dictionary<int, string> _dicInfo;

        public BatchEditPrintInfoView()
        {
            Text = "批量修改打印信息";
            // the sender chooser keeps the width it gives itself as it scales to the font (under Mono wider than designed)
            ClientSize = new Size(Math.Max(780, chooseSalerView1.Right + 10), 480);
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
            SimpleButton btnPreview = new SimpleButton { Text = "预览结果", Location = new Point(510, 440), Size = new Size(80, 25) };
            btnPreview.Click += btnPreview_Click;
            SimpleButton btnOK = new SimpleButton { Text = "确定", Location = new Point(600, 440), Size = new Size(80, 25) };
            btnOK.Click += btnOK_Click;
            SimpleButton btnCancle = new SimpleButton { Text = "取消", Location = new Point(690, 440), Size = new Size(80, 25) };
            btnCancle.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { lblShowInfo, chooseSalerView1, shipTmpAndLogisticNoView1, dgvPrintInfo, chkMergePrint, btnPreview, btnOK, btnCancle });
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

        private void btnOK_Click(object sender, EventArgs e)
        {
            string strMsg = Presenter.Check();
            if (!string.IsNullOrEmpty(strMsg))
            {
                XtraMessageBox.Show(strMsg, "操作提示");
                return;
            }
            Presenter.SavePrintSet();
            if (((ShipTmpAndLogisticNoView)ViewShip).CurrentShipTemplate.IsDzmd)
            {
                Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, false, false, false, false, false, SysHelper.CurrSysId);
            }
            else
            {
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
                    return;
                }
                Presenter.OnUpdateBill(_billOrdersList);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 预览结果：电子面单模板取号预览（打印设置记下所选模板与打印机）
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            string strMsg = Presenter.Check();
            if (!string.IsNullOrEmpty(strMsg))
            {
                XtraMessageBox.Show(strMsg, "操作提示");
                return;
            }
            if (((ShipTmpAndLogisticNoView)ViewShip).CurrentShipTemplate.IsDzmd)
            {
                Presenter.SavePrintSet();
                Presenter.LogisticsPrintedDzmd(_billOrdersList, chkMergePrint.Checked, false, false, true, false, false, SysHelper.CurrSysId);
                BindView(_billOrdersList, _dicInfo);
            }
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
    }
}
