// BatchEditSellerNoteView: the seller-note dialog (修改备注) of BatchEditSellerNotePresenter; no part of this tool holds it, written in its plainest
// form after the Pinduoduo tool's view of the same name (part 236) with the controls its presenter touches: the chosen orders (platform, shop,
// order code, goods, the note now), the note and flag that 保存 gives every order, the progress of the save.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.XPOrderPrint.View
{
    public class BatchEditSellerNoteView : XtraForm
    {
        private readonly DataGridView dgvOrders = new DataGridView { Location = new Point(10, 10), Size = new Size(620, 200), ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly TextBox txtRemark = new TextBox { Location = new Point(70, 220), Size = new Size(560, 60), Multiline = true };
        private readonly ComboBox cmbFlag = new ComboBox { Location = new Point(70, 290), Width = 120, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value" };
        private readonly ProgressBar progressBar = new ProgressBar { Location = new Point(10, 325), Size = new Size(400, 20) };
        private readonly Label lblProgress = new Label { Location = new Point(10, 350), AutoSize = true };
        private IList<Bill_order> _billOrdersList;

        public BatchEditSellerNoteView()
        {
            Text = "修改备注";
            ClientSize = new Size(640, 380);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Icon = ToolServer.ToolBoxIcon;
            dgvOrders.Columns.Add(new DataGridViewImageColumn { Name = "Sys", HeaderText = "平台", Width = 40 });
            foreach (string column in new[] { "网店", "订单编号", "商品", "卖家备注" })
            {
                dgvOrders.Columns.Add(column, column);
            }
            cmbFlag.DataSource = new List<Bean> { new Bean { Name = "无", Value = "0" }, new Bean { Name = "红色", Value = ((int)OrderRremark.RED).ToString() },
                new Bean { Name = "黄色", Value = ((int)OrderRremark.YELLOW).ToString() }, new Bean { Name = "绿色", Value = ((int)OrderRremark.GREEN).ToString() },
                new Bean { Name = "蓝色", Value = ((int)OrderRremark.BLUE).ToString() }, new Bean { Name = "紫色", Value = ((int)OrderRremark.PINK).ToString() } };
            SimpleButton btnSave = new SimpleButton { Text = "保存", Location = new Point(460, 320), Size = new Size(80, 25) };
            btnSave.Click += btnSave_Click;
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(550, 320), Size = new Size(80, 25) };
            btnCancel.Click += btnCancel_Click;
            Controls.AddRange(new Control[] { dgvOrders, new Label { Text = "卖家备注", Location = new Point(10, 222), AutoSize = true }, txtRemark,
                new Label { Text = "旗帜", Location = new Point(10, 293), AutoSize = true }, cmbFlag, progressBar, lblProgress, btnSave, btnCancel });
        }

        public IBatchEditSellerNotePresenter Presenter { get; set; }

        /// <summary>
        /// 正在保存（保存中关闭窗体则停止）
        /// </summary>
        public bool Flag { get; set; }

        /// <summary>
        /// 绑定订单（单个订单时带出它的备注与旗帜）
        /// </summary>
        public void BindView(IList<Bill_order> billOrdersList, Dictionary<int, string> orderCodeSellerNote)
        {
            _billOrdersList = billOrdersList ?? new List<Bill_order>();
            dgvOrders.Rows.Clear();
            foreach (Bill_order order in _billOrdersList)
            {
                Sys_shop shop = Presenter.GetSysShop(order.Shopid);
                string productName = orderCodeSellerNote != null && orderCodeSellerNote.ContainsKey(order.Id) ? orderCodeSellerNote[order.Id] : order.Productname;
                dgvOrders.Rows.Add(shop == null ? null : Presenter.GetSysImg(shop.Sysid), shop == null ? "" : shop.Name, order.Ordercode, productName, order.Orderremark);
            }
            txtRemark.Text = _billOrdersList.Count == 1 ? _billOrdersList[0].Orderremark : string.Empty;
            cmbFlag.SelectedValue = _billOrdersList.Count == 1 ? _billOrdersList[0].Orderremarkflag.ToString() : "0";
            progressBar.Value = 0;
            lblProgress.Text = "共" + _billOrdersList.Count + "条订单";
        }

        public void InitialView(string info, int maximum, int value)
        {
            progressBar.Maximum = maximum;
            progressBar.Value = value;
            lblProgress.Text = info;
        }

        public void SetProgress(int curValue, string progressInfo)
        {
            progressBar.Value = Math.Min(curValue, progressBar.Maximum);
            lblProgress.Text = progressInfo;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (_billOrdersList == null || _billOrdersList.Count < 1)
            {
                XtraMessageBox.Show("没有可修改备注的订单！", "提示");
                return;
            }
            foreach (Bill_order order in _billOrdersList)
            {
                order.Orderremark = txtRemark.Text.Trim();
                order.Orderremarkflag = DataConvert.ToInt(cmbFlag.SelectedValue);
            }
            Presenter.OnUpdateRemark(_billOrdersList);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (Flag)
            {
                Presenter.Stop();
                Flag = false;
            }
            DialogResult = DialogResult.Cancel;
        }
    }
}
